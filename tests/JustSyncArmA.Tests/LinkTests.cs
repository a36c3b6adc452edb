using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace JustSyncArmA.Tests
{
    // jsa: links and the client version checks, which need argv[1] or end the program: the program runs in a child process
    // (`mono WindowsHost.exe <link>` from a copy of the tests' build folder, in the user's environment).
    public class LinkTests
    {
        // A jsa: link downloads the configuration it names (to the temp folder, as it has no "save", which
        // the first run makes) and selects its server without the chooser: start-up goes on to the server's picture.
        // Start-up also registers the jsa: protocol and deletes the <exe>.old an update left.
        [Fact]
        public void LinkSelectsTheLinkedServer()
        {
            using (var server = new SampleServer())
            using (var program = new Child())
            {
                var user = program.User;
                Directory.Delete(Path.Combine(user.Temp, "JustSyncArmA"));
                File.WriteAllText(program.Exe + ".old", "old program");
                program.Start("jsa:" + server.Url("1/sample.conf-http"));
                Assert.True(App.WaitFor(() => File.Exists(Path.Combine(user.Temp, "JustSyncArmA", "picture.png")), 60));
                Assert.Equal(File.ReadAllText(server.Conf), File.ReadAllText(Path.Combine(user.Temp, "JustSyncArmA", "sample.conf-http")));
                Assert.Empty(Directory.GetFiles(user.AppData, "sample.conf*"));
                Assert.False(File.Exists(program.Exe + ".old"));
                string registered = Path.Combine(user.Home, ".mono", "registry", "CurrentUser", "software", "classes", "jsa", "shell", "open", "command", "values.xml");
                Assert.True(App.WaitFor(() => File.Exists(registered), 10));
                string command = File.ReadAllText(registered);
                Assert.Contains("&quot;" + Path.Combine(program.Folder, "WindowsHost.exe") + "&quot; &quot;%1&quot;", command);
                Assert.False(program.Process.HasExited);
            }
        }

        // A link with "save" keeps the configuration in the app-data folder (made by the first run); when the file has no server with
        // the link's id (text 8), nothing is selected, and with no other configuration (text 42) the program ends.
        [Fact]
        public void SavedLinkToAMissingServerSelectsNothing()
        {
            using (var server = new SampleServer())
            using (var program = new Child())
            {
                var user = program.User;
                Directory.Delete(user.AppData);
                Directory.CreateDirectory(server.Www("7"));
                File.Copy(server.Conf, server.Www(Path.Combine("7", "sample.conf")));
                program.Start("jsa:" + server.Url("7/sample.conf-save-http"));
                Assert.True(App.WaitFor(() => File.Exists(Path.Combine(user.AppData, "sample.conf-http")), 60));
                Assert.True(program.ConfirmUntilExit(2));
                Assert.Equal(0, program.Process.ExitCode);
                Assert.False(File.Exists(Path.Combine(user.AppData, "7za.exe")));
            }
        }

        // Closing the password dialog without the right password ends the program (before 7za is installed).
        [Fact]
        public void ClosingThePasswordDialogEndsTheProgram()
        {
            using (var server = new SampleServer("--password", "secret"))
            using (var program = new Child())
            {
                program.Start("jsa:" + server.Url("1/sample.conf-http"));
                Assert.True(App.WaitFor(() => X11.Close("Passworteingabe"), 60));
                Assert.True(program.Process.WaitForExit(10000));
                Assert.Equal(0, program.Process.ExitCode);
                Assert.False(File.Exists(Path.Combine(program.User.AppData, "7za.exe")));
            }
        }

        // A client older than minclientversion (text 76), newer than maxclientversion (text 77) or other than
        // neededclientversion (text 87), with no newclientfile, is refused: start-up stops after installing 7za and
        // before the picture, and the program ends.
        [Theory]
        [InlineData("--min-version", "9.0.0.0")]
        [InlineData("--max-version", "0.9.0.0")]
        [InlineData("--needed-version", "0.12.0.0")]
        public void ClientOutsideTheServersVersionsIsRefused(string option, string version)
        {
            using (var server = new SampleServer(option, version))
            using (var program = new Child())
            {
                var user = program.User;
                program.Start("jsa:" + server.Url("1/sample.conf-http"));
                Assert.True(App.WaitFor(() => File.Exists(Path.Combine(user.AppData, "7za.exe")), 60));
                Assert.True(program.ConfirmUntilExit(1));
                Assert.Equal(0, program.Process.ExitCode);
                Assert.False(File.Exists(Path.Combine(user.Temp, "JustSyncArmA", "picture.png")));
            }
        }

        // With a newclientfile the too-old client updates itself: the running exe becomes <exe>.old, the
        // downloaded file takes its place and the program restarts. The restart goes through the launcher
        // (Application.ExecutablePath), which runs the new exe - here the game stand-in, which notes its command line.
        [Fact]
        public void UpdateReplacesTheProgramAndRestartsIt()
        {
            string newClient = Path.Combine(Repo.Bin, "arma3.exe");
            using (var server = new SampleServer("--min-version", "9.0.0.0", "--new-client", newClient))
            using (var program = new Child())
            {
                byte[] running = File.ReadAllBytes(program.Exe);
                program.Start("jsa:" + server.Url("1/sample.conf-http"));
                string restarted = program.Exe + ".commandline.txt";
                Assert.True(App.WaitFor(() => File.Exists(restarted), 60));
                Assert.True(program.Process.WaitForExit(10000));
                Assert.Equal(running, File.ReadAllBytes(program.Exe + ".old"));
                Assert.Equal(File.ReadAllBytes(newClient), File.ReadAllBytes(program.Exe));
                Assert.Contains("CommandLine=" + Path.Combine(program.Folder, "WindowsHost.exe"), File.ReadAllText(restarted));
            }
        }
    }

    // The program in a folder of its own (a copy of the tests' build folder), run by the launcher in a child process
    // with the environment of a fresh user who has started it once (app-data and temp folders exist).
    internal sealed class Child : IDisposable
    {
        internal readonly User User = new User();
        internal readonly string Folder = Repo.TempDir();
        internal Process Process;

        internal string Exe => Path.Combine(Folder, "JustSyncArmA.exe");

        internal Child()
        {
            foreach (string file in Directory.GetFiles(Repo.Bin))
            {
                string name = Path.GetFileName(file);
                if (name.EndsWith(".dll") && !name.StartsWith("xunit") || name == "JustSyncArmA.exe" || name == "JustSyncArmA.exe.config" || name == "WindowsHost.exe")
                {
                    File.Copy(file, Path.Combine(Folder, name));
                }
            }
            Directory.CreateDirectory(Path.Combine(User.Temp, "JustSyncArmA"));
        }

        internal void Start(string argument)
        {
            var start = new ProcessStartInfo("mono", "WindowsHost.exe \"" + argument + "\"") { UseShellExecute = false, WorkingDirectory = Folder };
            start.EnvironmentVariables["HOME"] = User.Home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(User.Home, ".config");
            start.EnvironmentVariables["TMPDIR"] = User.Temp;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process = Process.Start(start);
        }

        // Confirms the given number of message boxes (Return to the focused window, once a second) and waits for the exit.
        internal bool ConfirmUntilExit(int messages)
        {
            for (int i = 0; i < 30 && !Process.HasExited; i++)
            {
                Thread.Sleep(1000);
                if (i < messages * 3)
                {
                    X11.PressReturn();
                }
            }
            return Process.WaitForExit(5000);
        }

        public void Dispose()
        {
            if (Process != null && !Process.HasExited)
            {
                Process.Kill();
                Process.WaitForExit(5000);
            }
        }
    }

    // A Return key press as the keyboard would send it with the X input focus following the pointer: to the top-level
    // window under the pointer (a window of the program, which hands keys to its focused control, the message box's OK).
    internal static class X11
    {
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XKeyEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, keycode;
            public int same_screen;
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern bool XQueryPointer(IntPtr display, IntPtr window, out IntPtr root, out IntPtr child, out int rootX, out int rootY, out int x, out int y, out uint mask);
        [DllImport("libX11.so.6")] private static extern int XWarpPointer(IntPtr display, IntPtr source, IntPtr destination, int sourceX, int sourceY, uint width, uint height, int x, int y);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XKeyEvent e);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XClientMessageEvent e);

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct XClientMessageEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, message_type;
            public int format;
            public IntPtr l0, l1, l2, l3, l4;
        }

        // Asks the top-level window with the given title to close, as a window manager's close button does
        // (WM_DELETE_WINDOW); false if there is no such window.
        internal static bool Close(string title)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
            {
                return false;
            }
            bool found = false;
            XQueryTree(display, XDefaultRootWindow(display), out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            for (int i = 0; i < count && !found; i++)
            {
                IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                XFetchName(display, window, out IntPtr name);
                if (name != IntPtr.Zero)
                {
                    found = Marshal.PtrToStringAnsi(name) == title;
                    XFree(name);
                }
                if (found)
                {
                    var message = new XClientMessageEvent
                    {
                        type = 33,
                        display = display,
                        window = window,
                        message_type = XInternAtom(display, "WM_PROTOCOLS", false),
                        format = 32,
                        l0 = XInternAtom(display, "WM_DELETE_WINDOW", false),
                    };
                    XSendEvent(display, window, false, IntPtr.Zero, ref message);
                    XFlush(display);
                }
            }
            if (children != IntPtr.Zero)
            {
                XFree(children);
            }
            XCloseDisplay(display);
            return found;
        }

        internal static void PressReturn()
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
            {
                return;
            }
            IntPtr root = XDefaultRootWindow(display);
            XWarpPointer(display, IntPtr.Zero, root, 0, 0, 0, 0, 400, 300);
            XSync(display, false);
            XQueryPointer(display, root, out IntPtr _, out IntPtr window, out int rootX, out int rootY, out int x, out int y, out uint mask);
            if (window != IntPtr.Zero)
            {
                var key = new XKeyEvent
                {
                    display = display,
                    window = window,
                    root = root,
                    keycode = XKeysymToKeycode(display, (IntPtr)0xff0d),
                    same_screen = 1,
                };
                foreach (int type in new[] { 2, 3 })
                {
                    key.type = type;
                    XSendEvent(display, window, true, (IntPtr)(type == 2 ? 1 : 2), ref key);
                }
                XFlush(display);
            }
            XCloseDisplay(display);
        }
    }
}
