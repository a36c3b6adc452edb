// Stand-in for 7-Zip's command-line archiver 7za.exe (the program writes it from
// Properties.Resources.SevenZip32/64 to AppDataPath\7za.exe and runs it to unpack .7z/.j7z).
// Here it hands its arguments on to Debian's p7zip `7za` (package p7zip-full), with every
// '\' turned into '/', forwards p7zip's stdout/stderr and returns p7zip's exit code.
using System;
using System.Diagnostics;
using System.Text;

namespace SevenZipStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var arguments = new StringBuilder();
            foreach (string arg in args)
            {
                if (arguments.Length > 0)
                    arguments.Append(' ');
                arguments.Append(Quote(arg.Replace('\\', '/')));
            }

            // UseShellExecute = false without redirection: p7zip writes to this process's
            // stdout/stderr handles, so a caller that reads them sees p7zip's output.
            var info = new ProcessStartInfo("7za", arguments.ToString()) { UseShellExecute = false };
            try
            {
                using (Process p7zip = Process.Start(info))
                {
                    p7zip.WaitForExit();
                    return p7zip.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("7za stand-in: cannot run p7zip's 7za: " + ex.Message);
                return 2; // 7-Zip's "fatal error"
            }
        }

        // Quotes one argument so that Mono's argument splitting (shell-like: '"' groups,
        // '\' escapes '"' and '\') hands it to 7za unchanged. Backslashes are already gone.
        private static string Quote(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"', '\'' }) < 0)
                return arg;
            return "\"" + arg.Replace("\"", "\\\"") + "\"";
        }
    }
}
