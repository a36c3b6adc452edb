using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using A;

namespace JustSyncArmA.Tests
{
    // The repository, its stand-ins and the "Memory" counter that start-up reads (as stubs/WindowsHost makes it).
    internal static class Repo
    {
        // The tests' folder, beside JustSyncArmA.exe and the game stand-in.
        internal static readonly string Bin = Path.GetDirectoryName(Path.GetFullPath(typeof(Repo).Assembly.Location));

        internal static readonly string Root = Environment.GetEnvironmentVariable("JSA_REPO") ?? FindRoot();

        private static string FindRoot()
        {
            string dir = Bin;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "server")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        internal static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "jsa-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static PerformanceCounter memory;

        internal static void EnsureMemoryCounter()
        {
            if (memory != null)
            {
                return;
            }
            if (!PerformanceCounterCategory.Exists("Memory"))
            {
                PerformanceCounterCategory.Create("Memory", "test host", PerformanceCounterCategoryType.SingleInstance,
                    new CounterCreationDataCollection { new CounterCreationData("Available MBytes", "", PerformanceCounterType.NumberOfItems64) });
            }
            memory = new PerformanceCounter("Memory", "Available MBytes", false);
            memory.RawValue = 8192;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    // The sample server of stubs/server, built with the given options and served on a free port of 127.0.0.1.
    internal sealed class SampleServer : IDisposable
    {
        internal readonly string Root = Repo.TempDir();
        internal readonly int Port = Repo.FreePort();
        private readonly Process process;

        internal SampleServer(params string[] options)
        {
            Run("build", options);
            process = Process.Start(new ProcessStartInfo("python3", Args("serve", new string[0])) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url("jsa/addons.txt"));
                    return;
                }
                catch (WebException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("sample server did not start");
        }

        internal string Conf => Path.Combine(Root, "sample.conf");

        internal string Url(string path) => "http://127.0.0.1:" + Port + "/" + path;

        internal string Www(string path) => Path.Combine(Root, "www", path);

        private void Run(string mode, params string[] options)
        {
            var build = Process.Start(new ProcessStartInfo("python3", Args(mode, options)) { UseShellExecute = false, RedirectStandardOutput = true });
            build.StandardOutput.ReadToEnd();
            build.WaitForExit();
            if (build.ExitCode != 0)
            {
                throw new InvalidOperationException("server.py " + mode + " failed");
            }
        }

        private string Args(string mode, string[] options) =>
            "\"" + Path.Combine(Repo.Root, "stubs", "server", "server.py") + "\" " + mode + " \"" + Root + "\" --port " + Port + " " + string.Join(" ", options.Select(o => "\"" + o + "\""));

        public void Dispose()
        {
            try
            {
                process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    // One user of the program: his own home (app-data folder, profile), temp folder, game and TeamSpeak folders.
    internal sealed class User
    {
        internal readonly string Home = Repo.TempDir();
        internal string AppData => Path.Combine(Home, ".config", "JustSyncArmA");
        internal string Game => Path.Combine(Home, "game");
        internal string TeamSpeak => Path.Combine(Home, "ts");
        internal string Temp => Path.Combine(Home, "tmp");

        internal User()
        {
            Directory.CreateDirectory(AppData);
            Directory.CreateDirectory(Temp);
            Directory.CreateDirectory(TeamSpeak);
            Directory.CreateDirectory(Game);
            File.Copy(Path.Combine(Repo.Bin, "arma3.exe"), Path.Combine(Game, "arma3.exe"));
            File.WriteAllText(Path.Combine(TeamSpeak, "ts3client_win64.exe"), string.Empty);
            File.WriteAllText(Path.Combine(TeamSpeak, "ts3client_win32.exe"), string.Empty);
        }

        // The environment the program reads its folders from.
        internal void Enter()
        {
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("TMPDIR", Temp);
        }

        // The .conf of the server in the app-data folder and a profile that last chose it, with the given paths.
        internal void Choose(SampleServer server, string gamePath = null, string comPath = null)
        {
            File.Copy(server.Conf, Path.Combine(AppData, "sample.conf"), true);
            Directory.CreateDirectory(Path.Combine(AppData, "Userprofile"));
            File.WriteAllText(Path.Combine(AppData, "Userprofile", "Userprofile.conf"),
                "LastSelectedConfigFileName~sample.conf|LastSelectedConfigFileID~1|SelectedGamePath~" + (gamePath ?? string.Empty) +
                "|SelectedComPath~" + (comPath ?? string.Empty) + "|SelectedModPath~|SelectedShortcutPath~|CustomGameParameters~|WindowSize4Configs~616x547|LastSelectedCustomGameParameterIndex~0");
        }
    }

    // The program's main window on the tests' UI thread (one for the whole run, as X11 under Mono wants one
    // thread taking the display's events), with a watcher that answers the dialogs it opens: message boxes are
    // noted and confirmed, the server chooser takes the preselected server, and further dialogs can be answered
    // by the test.
    internal sealed class App : IDisposable
    {
        internal MainWindow Window;
        internal readonly List<string> Messages = new List<string>();
        internal Func<Form, bool> Answer = form => false;
        private readonly ManualResetEventSlim shown = new ManualResetEventSlim();
        private readonly System.Threading.Timer watcher;
        private static readonly Lazy<Control> UI = new Lazy<Control>(StartUIThread);

        private static Control StartUIThread()
        {
            var ready = new ManualResetEventSlim();
            Control marshal = null;
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                marshal = new Control();
                IntPtr handle = marshal.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
            return marshal;
        }

        internal App(User user)
        {
            Repo.EnsureMemoryCounter();
            user.Enter();
            var ready = new ManualResetEventSlim();
            watcher = new System.Threading.Timer(_ => Watch(), null, 200, 200);
            UI.Value.BeginInvoke(new Action(() =>
            {
                Window = new MainWindow();
                Window.Shown += (s, e) => shown.Set();
                ready.Set();
                Window.Show();
            }));
            ready.Wait(TimeSpan.FromSeconds(60));
        }

        internal SyncManager Sync => (SyncManager)typeof(MainWindow).GetField("sync", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);

        internal T Field<T>(string name) => (T)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);

        // Runs on the UI thread and waits for it.
        internal void Do(Action action)
        {
            Exception error = null;
            Window.Invoke(new Action(() =>
            {
                try { action(); } catch (Exception e) { error = e; }
            }));
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
        }

        // Raises a control's Click (or another handler of the main window by name) as the user would.
        internal void Click(string handler)
        {
            MethodInfo method = typeof(MainWindow).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            Window.BeginInvoke(new Action(() => method.Invoke(Window, new object[] { Window, EventArgs.Empty })));
        }

        internal static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return condition();
        }

        // Start-up (JC_Shown) has run through.
        internal bool StartedUp() => shown.Wait(TimeSpan.FromSeconds(90));

        private void Watch()
        {
            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return;
            }
            foreach (Form form in forms)
            {
                if (Window == null || form == Window || !form.Visible)
                {
                    continue;
                }
                try
                {
                    form.Invoke(new Action(() => Handle(form)));
                }
                catch (Exception)
                {
                }
            }
        }

        private void Handle(Form form)
        {
            if (!form.Visible || Answer(form))
            {
                return;
            }
            if (form.GetType().Name == "MessageBoxForm")
            {
                string text = form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).FirstOrDefault(t => t != null && t != form.Text);
                lock (Messages)
                {
                    Messages.Add(text);
                }
                form.DialogResult = DialogResult.OK;
            }
            else if (form is ServerChooser)
            {
                var button = (Button)typeof(ServerChooser).GetField("switchButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                button.PerformClick();
            }
        }

        // The windows are hidden, not closed: closing the main window ends the program (JC_FormClosed). A progress
        // window still open on its own thread (SyncManager.ShowProgress) is ended, as start-up ends it, so that its thread ends.
        public void Dispose()
        {
            watcher.Dispose();
            UI.Value.Invoke(new Action(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.InvokeRequired)
                    {
                        form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.Cancel));
                    }
                    else
                    {
                        form.Hide();
                    }
                }
            }));
        }
    }
}
