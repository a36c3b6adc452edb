// Stand-in for the game exe (ArmA: arma3.exe, the first neededgamefiles entry) that
// "Spiel starten" starts from GameDirectory with "-mod=..." arguments (MainWindow.Connect_Click).
// It writes what it was started with to "<its own file name>.commandline.txt" beside itself
// (line 1: Environment.CommandLine, line 2: working directory, then one line per argument)
// and exits with 0. The file name is its own, so copies under other names (arma3_x64.exe) work.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace GameStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string exe = Assembly.GetEntryAssembly().Location;
            var text = new StringBuilder();
            text.Append("CommandLine=").Append(Environment.CommandLine).Append('\n');
            text.Append("WorkingDirectory=").Append(Environment.CurrentDirectory).Append('\n');
            for (int i = 0; i < args.Length; i++)
                text.Append("Arg").Append(i).Append('=').Append(args[i]).Append('\n');
            File.WriteAllText(exe + ".commandline.txt", text.ToString());
            return 0;
        }
    }
}
