/*
 * Starts the client up in one long sequence. It refuses to run as a second instance, checks free
 * memory and repairs the performance counters if the memory counter cannot be read, and registers
 * the jsa: link handler for the current user. It then settles on a server configuration, either
 * from a jsa: link given on the command line or from .conf files copied into the application data
 * folder. With a configuration in CurrentConfig it tests each mirror, picks one, fetches an
 * optional password file, writes the matching 7za.exe, enforces the update and version limits,
 * fetches the optional picture and finally runs SyncWorker six times in parallel. A progress
 * window runs on its own thread, gets a DialogResult before each dialog and is restarted
 * afterwards, while Texts[26] is overwritten at each stage.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace A
{

    internal sealed partial class SyncManager
    {



        /// <summary>
        /// Returns true once every stage has passed. Each failure it recognizes ends the process
        /// with Environment.Exit instead of returning false, and any other exception propagates.
        /// The owner form is stored in the form field before the first ShowMessage call.
        /// </summary>
        public bool Initialize(System.Windows.Forms.Form owner)
        {
            // Every working value is declared before the try so the catch block can pass all of
            // them to QE.A. Values of stages not yet reached are still null, false, empty or zero
            // at that point.
            Process[] processes = null;
            var singleConfigCopied = false;
            var configsCopied = false;
            var parameter = string.Empty;
            string[] array2 = null;
            string text2 = null;
            string text3 = null;
            string b2 = null;
            FileDescriptor passwordFile = null;
            byte[] archiverBytes = null;
            string text6 = null;
            string text7 = null;
            string text9 = null;
            string[] array3 = null;
            ProcessStartInfo counterRepairInfo = null;
            Process counterRepair = null;
            RegistryKey registryKey = null;
            RegistryKey registryKey2 = null;
            string serverName = null;
            var mandatory = string.Empty;
            var flag = false;
            string text = null;
            WebClient webClient = null;
            ConfigFile dd = null;
            var num = 0;
            long serverCount = 0L;
            var num2 = 0;
            ConfigFile localConfig = null;
            ServerChooser serverSelection = null;
            var mirrorIndex = 0;
            FileDescriptor mirrorFile = null;
            Random random = null;
            Form passwordForm = null;
            var num4 = 0;
            var flag2 = false;
            FileDescriptor ed2 = null;
            var num6 = 0;
            try
            {
                // Setting TLS2 Security
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Check for another running instance
                processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
                this.form = owner;
                // GetProcessesByName includes this process, so a count above one means another
                // process with the same name is running. The check goes by process name only.
                if (processes.Length > 1)
                {
                    // Alert that the program is already running
                    this.ShowMessage(this.Texts[39], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    // Exit code 0 is used even for this refusal, as it is for every abort in this
                    // method.
                    Environment.Exit(0);
                }
                // Start Progress Window
                new Thread(new ThreadStart(this.ShowProgress)).Start();
                // Pauses half a second after starting the progress thread. ShowProgress then runs
                // alongside all the remaining steps.
                Thread.Sleep(500);
                // Set Success and Failure Boolean Value
                singleConfigCopied = false;
                configsCopied = false;
                // Get System Memory
                this.AvailableMemoryCounter.CategoryName = "Memory";
                // Get Available Memory on System
                this.AvailableMemoryCounter.CounterName = "Available MBytes";
                // Check That Enough Memory Exists on System
                try
                {
                    // This first read only probes the counter. If the category or counter cannot
                    // be read it throws, and the repair path below runs.
                    this.AvailableMemoryCounter.NextValue();
                }
                // If PerformanceCounter Missing Create It
                catch
                {
                    // The repair needs write access to the Windows folder, so a throwaway file is
                    // written there and deleted first. If either step fails, the outer catch shows
                    // Texts[85] and exits.
                    try
                    {
                        // Write Test File to Program Folder
                        File.AppendAllText(this.WindowsPath + "\\JustSyncArmAWriteTest.txt", string.Empty);
                        // Delete Test File from Program Folder
                        File.Delete(this.WindowsPath + "\\JustSyncArmAWriteTest.txt");
                        // Rebuild the performance counters with lodctr /R
                        counterRepairInfo = new ProcessStartInfo();
                        // The executable path is wrapped in quotes so that a folder name with
                        // spaces still resolves as one file name. lodctr runs from system32 with
                        // its window hidden.
                        counterRepairInfo.FileName = "\"" + this.WindowsPath + "\\system32\\lodctr.exe\"";
                        counterRepairInfo.Arguments = " /R";
                        counterRepairInfo.WorkingDirectory = this.WindowsPath + "\\system32";
                        counterRepairInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        counterRepair = Process.Start(counterRepairInfo);
                        // Blocks until lodctr finishes, so the memory read below sees the rebuilt
                        // counters rather than racing the repair.
                        counterRepair.WaitForExit();
                    }
                    // Alert if Unable to Create PerformanceCounter
                    catch
                    {
                        // Texts[85] covers a folder that cannot be written as well as lodctr
                        // failing to start or run.
                        this.ShowMessage(this.Texts[85], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Environment.Exit(0);
                    }
                }
                try
                {
                    // Check That Enough Free Memory Is Available
                    if (this.AvailableMemoryCounter.NextValue() < 3072f)
                    {
                        // The counter reports megabytes, so the program stops with Texts[80] when
                        // less than 3072 MB is free. For example, 2048 available MB fails this
                        // check and 4096 passes.
                        this.ShowMessage(this.Texts[80], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Environment.Exit(0);
                    }
                }
                // Unable to Check System Memory
                catch
                {
                    // Reached when the counter still cannot be read, including after a repair that
                    // ran without error.
                    this.ShowMessage(this.Texts[103], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    Environment.Exit(0);
                }
                // The same write probe again, in the folder held by WindowsPath. On success
                // HasWriteAccess is set to true; on failure it keeps its earlier value and the
                // error is swallowed.
                try
                {
                    // Write Test File to Program Folder
                    File.AppendAllText(this.WindowsPath + "\\JustSyncArmAWriteTest.txt", string.Empty);
                    // Delete Test File from Program Folder
                    File.Delete(this.WindowsPath + "\\JustSyncArmAWriteTest.txt");
                    // Set Write Access to the Program Folder to True
                    this.HasWriteAccess = true;
                }
                catch
                {
                }
                // Registers the jsa: link scheme under HKEY_CURRENT_USER\Software\Classes so that
                // opening such a link starts this executable with the link as its argument. Any
                // registry error is ignored and startup continues.
                try
                {
                    // Opened writable. A null result means the command key does not exist yet, and
                    // the full registration in the else branch runs.
                    registryKey = Registry.CurrentUser.OpenSubKey("Software\\Classes\\jsa\\shell\\open\\command", true);
                    if (registryKey != null)
                    {
                        // The command's default value is the quoted executable path followed by
                        // "%1", which Windows replaces with the opened link.
                        registryKey.SetValue(string.Empty, "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
                        registryKey.Close();
                        // On this path only the command and the icon are refreshed, so a moved
                        // executable is picked up. The protocol name and the URL Protocol value
                        // are left as they are.
                        registryKey = Registry.CurrentUser.OpenSubKey("Software\\Classes\\jsa\\DefaultIcon", true);
                        // The ",1" suffix selects the icon at index 1 inside the executable.
                        registryKey.SetValue(string.Empty, Application.ExecutablePath + ",1", RegistryValueKind.String);
                        registryKey.Close();
                    }
                    else
                    {
                        // CreateSubKey also creates the missing parent keys, so the jsa key exists
                        // for the OpenSubKey call that follows.
                        registryKey2 = Registry.CurrentUser.CreateSubKey("Software\\Classes\\jsa\\shell\\open\\command");
                        registryKey2.SetValue(string.Empty, "\"" + Application.ExecutablePath + "\" \"%1\"", RegistryValueKind.String);
                        registryKey2.Close();
                        registryKey2 = Registry.CurrentUser.OpenSubKey("Software\\Classes\\jsa", true);
                        registryKey2.SetValue(string.Empty, "\"URL:JustSyncArmA Protocol\"", RegistryValueKind.String);
                        // This empty URL Protocol value is what marks the jsa key as a URL scheme
                        // handler.
                        registryKey2.SetValue("URL Protocol", string.Empty, RegistryValueKind.String);
                        registryKey2.Close();
                        registryKey2 = Registry.CurrentUser.CreateSubKey("Software\\Classes\\jsa\\DefaultIcon");
                        registryKey2.SetValue(string.Empty, Application.ExecutablePath + ",1", RegistryValueKind.String);
                        registryKey2.Close();
                    }
                }
                catch
                {
                }
                // Parameter String
                parameter = string.Empty;
                // Element 0 is the executable path, so a link opened through the registered
                // handler arrives as element 1.
                var arguments = Environment.GetCommandLineArgs();
                // Test the Args and Load a jsa: Link
                if (arguments.Length > 1)
                {
                    if (arguments[1].StartsWith("jsa:", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only links containing -http are handled here. Any other argument leaves
                        // parameter empty, and startup falls through to the local .conf files.
                        if (arguments[1].Contains("-http"))
                        {
                            mandatory = string.Empty;
                            flag = false;
                            // Get Server Name from the Link
                            serverName = arguments[1].Substring(4, arguments[1].Length - 9).Split('/')[3].Trim();
                            // An occurrence of save anywhere in the link, in any letter case,
                            // stores the file in the application data folder; without it the file
                            // goes to the temporary folder.
                            if (arguments[1].IndexOf("save", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // Save Under Application Data Directory
                                flag = true;
                                // Removes five characters starting ten from the end. For a
                                // 60-character link that cuts characters 50 to 54, leaving 55
                                // characters whose last five are again dropped by the Substring
                                // used for the download URL.
                                mandatory = arguments[1].Remove(arguments[1].Length - 10, 5);
                            }
                            else
                            {
                                mandatory = arguments[1];
                            }
                            // The local file name is the last '/' segment of the link, passed
                            // first through RestoreSanitizedText with true and then through
                            // SanitizePath.
                            text = this.SanitizePath(this.RestoreSanitizedText(mandatory.Split('/').Last(), true));
                            webClient = new WebClient();
                            // The User-Agent header carries the client version from
                            // AssemblyVersionText.
                            webClient.Headers.Add("User-Agent", string.Format("JustSyncArmA Version: {0}", this.AssemblyVersionText));
                            webClient.Encoding = Encoding.UTF8;
                            webClient.Headers.Add("Accept", "*/*");
                            // Pull Configuration
                            try
                            {
                                // On the first run the target folder does not exist yet
                                Directory.CreateDirectory(flag ? this.AppDataPath : this.TempPath + "JustSyncArmA");
                                if (flag)
                                {
                                    if (File.Exists(this.AppDataPath + "\\" + text))
                                    {
                                        // The old copy is deleted first, so the size check after
                                        // the download only sees a file written in this run.
                                        File.Delete(this.AppDataPath + "\\" + text);
                                    }
                                    // The URL is the link minus its jsa: prefix and last five
                                    // characters. Any download error is swallowed here and judged
                                    // by the file check below.
                                    webClient.DownloadFile(new Uri(mandatory.Substring(4, mandatory.Length - 9)), this.AppDataPath + "\\" + text);
                                }
                                else
                                {
                                    // A file of an earlier link must not stand in for a failed download
                                    File.Delete(this.TempPath + "JustSyncArmA\\" + text);
                                    webClient.DownloadFile(new Uri(mandatory.Substring(4, mandatory.Length - 9)), this.TempPath + "JustSyncArmA\\" + text);
                                }
                            }
                            catch
                            {
                            }
                            webClient.Dispose();
                            // Success means the expected file exists and is not empty. A missing
                            // or zero-length file counts as a failed download.
                            if ((!flag && File.Exists(this.TempPath + "JustSyncArmA\\" + text) && new FileInfo(this.TempPath + "JustSyncArmA\\" + text).Length > 0L) || (flag && File.Exists(this.AppDataPath + "\\" + text) && new FileInfo(this.AppDataPath + "\\" + text).Length > 0L))
                            {
                                if (flag)
                                {
                                    parameter = this.AppDataPath + "\\" + text;
                                }
                                else
                                {
                                    parameter = this.TempPath + "JustSyncArmA\\" + text;
                                }
                            }
                            else
                            {
                                // Shows Texts[31] with the URL that failed. Parameter stays empty,
                                // so the local configs are used instead.
                                this.ShowMessage(string.Format(this.Texts[31] + "\n\"{0}\"", mandatory.Substring(4, mandatory.Length - 9)), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                parameter = string.Empty;
                            }
                            if (parameter.Length > 0)
                            {
                                // The downloaded file is loaded as a ConfigFile from its folder
                                // and name. The value Load returns is not used; only HasErrors
                                // decides what happens next.
                                dd = new ConfigFile(this, Path.GetDirectoryName(parameter), Path.GetFileName(parameter));
                                var loaded = dd.Load();
                                if (!dd.HasErrors)
                                {
                                    // A file holding a single server must carry the id from the
                                    // link. Otherwise Texts[8] is shown and the local configs are
                                    // used.
                                    if (dd.Configs.Count == 1)
                                    {
                                        if (dd.Configs[0].Id.ToString() == serverName)
                                        {
                                            this.CurrentConfig = dd.Configs[0];
                                        }
                                        else
                                        {
                                            this.ShowMessage(this.Texts[8], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                            parameter = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // With several servers, each id is compared in parallel
                                        // and a match becomes CurrentConfig. If none matches,
                                        // CurrentConfig keeps its earlier value, and the check
                                        // below shows Texts[8] when that value is null.
                                        if (dd.Configs.Count > 1)
                                        {
                                            var servers = dd.Configs;
                                            var selectedName = serverName;
                                            Parallel.For(0, servers.Count, new ParallelOptions { MaxDegreeOfParallelism = servers.Count }, delegate (Int32 index)
                                            {
                                                if (servers[index].Id.ToString() == selectedName)
                                                {
                                                    this.CurrentConfig = servers[index];
                                                }
                                            });
                                        }

                                        if (this.CurrentConfig == null)
                                        {
                                            this.ShowMessage(this.Texts[8], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                            parameter = string.Empty;
                                        }
                                    }
                                }
                                else
                                {
                                    // Texts[43] reports a link config that loaded with errors.
                                    // Startup then continues with the local .conf files.
                                    this.ShowMessage(this.Texts[43], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                    parameter = string.Empty;
                                }
                            }
                        }
                    }
                }
                // Both working folders are created here as well, for runs that followed no link.
                if (!Directory.Exists(this.AppDataPath))
                {
                    // Create Directory
                    Directory.CreateDirectory(this.AppDataPath);
                }
                if (!Directory.Exists(this.TempPath + "JustSyncArmA"))
                {
                    // Create Directory
                    Directory.CreateDirectory(this.TempPath + "JustSyncArmA");
                }
                if (File.Exists(this.AssemblyLocation + ".old"))
                {
                    File.Delete(this.AssemblyLocation + ".old");
                }
                // Every .conf file under the executable's folder, subfolders included, is copied
                // flat into AppDataPath, replacing any file of the same name. The two flags record
                // whether one file or several were copied, and later trigger Texts[40] or
                // Texts[41].
                text2 = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                array2 = Directory.GetFiles(text2, "*.conf", SearchOption.AllDirectories);
                if (array2.Length > 1)
                {
                    num = 0;
                    while (num < array2.Length)
                    {
                        // File.Copy without overwrite throws when the target exists, hence the
                        // delete first.
                        if (File.Exists(this.AppDataPath + "\\" + Path.GetFileName(array2[num])))
                        {
                            File.Delete(this.AppDataPath + "\\" + Path.GetFileName(array2[num]));
                        }
                        File.Copy(array2[num], this.AppDataPath + "\\" + Path.GetFileName(array2[num]));
                        num++;
                    }
                    configsCopied = true;
                }
                else if (array2.Length == 1)
                {
                    if (File.Exists(this.AppDataPath + "\\" + Path.GetFileName(array2[0])))
                    {
                        File.Delete(this.AppDataPath + "\\" + Path.GetFileName(array2[0]));
                    }
                    File.Copy(array2[0], this.AppDataPath + "\\" + Path.GetFileName(array2[0]));
                    singleConfigCopied = true;
                }
                // The progress window gets Cancel here whether or not a link config was found. A
                // new progress thread starts after the server choice.
                this.ProgressWindow.DialogResult = DialogResult.Cancel;
                // An empty parameter means no usable link config, so a server is chosen from the
                // .conf files in AppDataPath. These now include the ones just copied.
                if (string.Equals(parameter, string.Empty))
                {
                    array2 = Directory.GetFiles(this.AppDataPath, "*.conf", SearchOption.AllDirectories);
                    // Finding no config files at all ends the program with Texts[42], formatted
                    // with the folder that was searched.
                    if (array2.Length == 0)
                    {
                        this.ShowMessage(string.Format(this.Texts[42], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Environment.Exit(0);
                    }
                    else
                    {
                        // serverCount totals the error-free servers across all files. It is a long
                        // so that Interlocked.Increment can update it from the parallel
                        // iterations.
                        serverCount = 0L;
                        // For Each .CONF File Count Its Servers in Parallel
                        for (num2 = 0; num2 < array2.Length; num2++)
                        {
                            // Each file is loaded from its own folder, because the search includes
                            // subfolders of AppDataPath. Files that fail to load are skipped
                            // without a message.
                            localConfig = new ConfigFile(this, Path.GetDirectoryName(array2[num2]), Path.GetFileName(array2[num2]));
                            var loaded2 = localConfig.Load();
                            if (!localConfig.HasErrors)
                            {
                                var servers = localConfig.Configs;
                                Parallel.For(0, servers.Count, new ParallelOptions { MaxDegreeOfParallelism = servers.Count }, delegate (Int32 index)
                                {
                                    // A server with errors is neither counted nor made current.
                                    if (servers[index].HasErrors)
                                    {
                                        return;
                                    }
                                    Interlocked.Increment(ref serverCount);
                                    // Every valid server is written to CurrentConfig, so it holds
                                    // one of them before the chooser opens.
                                    this.CurrentConfig = servers[index];
                                });
                            }
                        }
                        // One or more valid servers opens ServerChooser as a topmost modal dialog,
                        // with this manager passed in. Its result is not read here.
                        if (serverCount > 0L)
                        {
                            // Let the User Pick a Server
                            serverSelection = new ServerChooser(this);
                            serverSelection.TopMost = true;
                            serverSelection.ShowInTaskbar = false;
                            DialogResult dialogResult10 = serverSelection.ShowDialog();
                        }
                        else if (serverCount == 0L)
                        {
                            // Files exist but none holds a valid server, which leads to the same
                            // Texts[42] message and exit as having no files.
                            this.ShowMessage(string.Format(this.Texts[42], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            Environment.Exit(0);
                        }
                    }
                }
                // A fresh progress thread is started for the remaining steps, since the window was
                // given a DialogResult before the server search.
                new Thread(new ThreadStart(this.ShowProgress)).Start();
                // Texts[26] holds Texts[69] while HandleClientConfig runs, and Texts[70] for the
                // mirror checks that follow.
                this.Texts[26] = this.Texts[69];
                this.HandleClientConfig();
                this.Texts[26] = this.Texts[70];
                // Check Every Mirror and Drop Those That Fail
                mirrorIndex = 0;
                // The loop both tests and prunes MirrorUrls, so the count is read again on every
                // pass.
                while (mirrorIndex < this.CurrentConfig.MirrorUrls.Count)
                {
                    // An entry without any '/' is not usable. The program shows the copied-config
                    // notices and then Texts[44], and exits without testing the remaining mirrors.
                    if (!this.CurrentConfig.MirrorUrls[mirrorIndex].Contains("/"))
                    {
                        this.ProgressWindow.DialogResult = DialogResult.OK;
                        if (singleConfigCopied)
                        {
                            this.ShowMessage(string.Format(this.Texts[40], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                        if (configsCopied)
                        {
                            this.ShowMessage(string.Format(this.Texts[41], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                        this.ShowMessage(this.Texts[44], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Environment.Exit(0);
                    }
                    var path = this.TempPath + "JustSyncArmA";
                    var mirror = this.CurrentConfig.MirrorUrls[mirrorIndex];
                    // Each mirror file lands in the temp JustSyncArmA folder under the sanitized
                    // last segment of its URL. Any old copy is deleted so that DownloadFile starts
                    // fresh.
                    mirrorFile = new FileDescriptor(path, this.SanitizePath(mirror.Split('/').Last()));
                    mirrorFile.Url = this.CurrentConfig.MirrorUrls[mirrorIndex];
                    if (File.Exists(mirrorFile.AbsolutePath))
                    {
                        File.Delete(mirrorFile.AbsolutePath);
                    }
                    if (this.DownloadFile(mirrorFile))
                    {
                        // A download only counts if the file's text starts with addon, ignoring
                        // letter case. Anything else removes the mirror.
                        if (!File.ReadAllText(mirrorFile.AbsolutePath).StartsWith("addon", StringComparison.OrdinalIgnoreCase))
                        {
                            var mirrors = this.CurrentConfig.MirrorUrls;
                            Int32 index = mirrorIndex;
                            // Removing the entry shifts the next mirror into this slot, so the
                            // index is lowered by one and the increment at the end of the pass
                            // brings it back. With mirrors [a, b, c] and a failing, a is removed
                            // at 0, the index goes to -1 and then 0, and b is tested next.
                            mirrorIndex = index - 1;
                            mirrors.RemoveAt(index);
                        }
                    }
                    else
                    {
                        var mirrors = this.CurrentConfig.MirrorUrls;
                        Int32 index = mirrorIndex;
                        mirrorIndex = index - 1;
                        mirrors.RemoveAt(index);
                    }
                    // When the last mirror has been removed, the program exits with Texts[45] and
                    // the path of the last mirror file tried.
                    if (this.CurrentConfig.MirrorUrls.Count == 0)
                    {
                        this.ProgressWindow.DialogResult = DialogResult.OK;
                        if (singleConfigCopied)
                        {
                            this.ShowMessage(string.Format(this.Texts[40], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                        if (configsCopied)
                        {
                            this.ShowMessage(string.Format(this.Texts[41], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                        this.ShowMessage(string.Format(this.Texts[45] + "\n\"{0}\"", mirrorFile.AbsolutePath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        Environment.Exit(0);
                    }
                    mirrorIndex++;
                }
                // With several working mirrors one is chosen uniformly at random; with only one,
                // it is used directly.
                if (this.CurrentConfig.MirrorUrls.Count > 1)
                {
                    random = new Random();
                    text3 = this.CurrentConfig.MirrorUrls[random.Next(this.CurrentConfig.MirrorUrls.Count)];
                    b2 = this.SanitizePath(text3.Split('/').Last());
                    this.MirrorFile = new FileDescriptor(this.TempPath + "JustSyncArmA", b2);
                    this.MirrorFile.Url = text3;
                    this.CurrentConfig.SourceUrls[0] = text3.Remove(text3.Length - b2.Length, b2.Length);
                    this.CurrentConfig.SourceUrls[1] = b2;
                }
                else
                {
                    text3 = this.CurrentConfig.MirrorUrls[0];
                    b2 = this.SanitizePath(text3.Split('/').Last());
                    this.MirrorFile = new FileDescriptor(this.TempPath + "JustSyncArmA", b2);
                    this.MirrorFile.Url = text3;
                    this.CurrentConfig.SourceUrls[0] = text3.Remove(text3.Length - b2.Length, b2.Length);
                    this.CurrentConfig.SourceUrls[1] = b2;
                }
                // Password.txt is looked for beside the mirror file. If it cannot be downloaded,
                // no password dialog appears.
                passwordFile = new FileDescriptor(this.TempPath + "JustSyncArmA", "Password.txt");
                passwordFile.Url = this.CurrentConfig.SourceUrls[0] + "Password.txt";
                if (this.DownloadFile(passwordFile))
                {
                    this.PasswordHash = File.ReadAllText(passwordFile.AbsolutePath);
                    // Ask for the Password When the Server Requires One
                    if (this.PasswordHash.Length > 1)
                    {
                        // A file of more than one character counts as requiring a password, and
                        // its whole text is kept in PasswordHash. The progress window gets OK, the
                        // Password dialog opens modally with this manager, and progress restarts
                        // afterwards; the dialog's result is not read here.
                        this.ProgressWindow.DialogResult = DialogResult.OK;
                        passwordForm = new Password(this);
                        passwordForm.TopMost = true;
                        passwordForm.ShowInTaskbar = false;
                        DialogResult dialogResult18 = passwordForm.ShowDialog();
                        new Thread(new ThreadStart(this.ShowProgress)).Start();
                    }
                }
                // Install the Archiver Matching the System
                archiverBytes = Environment.Is64BitOperatingSystem ? Properties.Resources.SevenZip64 : Properties.Resources.SevenZip32;
                // The expected MD5 of the bundled archiver for this system's bitness, compared
                // without regard to letter case against ComputeBinaryMD5 of the file on disk.
                text6 = Environment.Is64BitOperatingSystem ? "E93C0C45D84F328AFBA850E87AC7398C" : "744D0E63BCB20438DD3EFCD764503490";
                text7 = Path.Combine(this.AppDataPath, "7za.exe");
                // 7za.exe in AppDataPath is rewritten from the embedded resource when it is
                // missing or its hash differs, so a damaged copy or one of the wrong bitness is
                // replaced at startup.
                if (!File.Exists(text7) || !string.Equals(this.ComputeBinaryMD5(text7), text6, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(text7))
                    {
                        File.Delete(text7);
                    }
                    File.WriteAllBytes(text7, archiverBytes);
                }
                // Any LatestVersion that differs as text from AssemblyVersionText, older or newer,
                // triggers UpdateApplication when an UpdateUrl is set. Without one, the program
                // exits with Texts[87] naming that version. UpdateApplication's return value is
                // not used.
                if (this.CurrentConfig.LatestVersion != null)
                {
                    if (!string.Equals(this.CurrentConfig.LatestVersion, this.AssemblyVersionText))
                    {
                        if (this.CurrentConfig.UpdateUrl != null)
                        {
                            this.Texts[26] = this.Texts[75];
                            var updated = this.UpdateApplication();
                        }
                        else
                        {
                            this.ShowMessage(string.Format(this.Texts[87], this.CurrentConfig.LatestVersion), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            Environment.Exit(0);
                        }
                    }
                }
                text9 = string.Empty;
                // The version becomes one number by left-padding each dot-separated part to three
                // digits and joining them. For 1.2.34 the parts become 001, 002 and 034, giving
                // 001002034, which parses as 1002034. Parts of three or more digits are kept as
                // they are.
                array3 = this.AssemblyVersionText.Split(new char[]
                {
                    '.'
                });
                // Pad Each Version Part with Zeros
                num4 = 0;
                while (num4 < array3.Length)
                {
                    if (array3[num4].Length == 2)
                    {
                        array3[num4] = "0" + array3[num4];
                    }
                    else if (array3[num4].Length == 1)
                    {
                        array3[num4] = "00" + array3[num4];
                    }
                    text9 += array3[num4];
                    num4++;
                }
                // Client Build is too old to participate
                if (this.CurrentConfig.MinimumVersion != null)
                {
                    // MinimumVersion is parsed as a plain long and compared with that number, so
                    // it has to be written in the same three-digits-per-part form. A client at
                    // 1002034 with a minimum of 1003000 counts as too old.
                    if (long.Parse(text9) < long.Parse(this.CurrentConfig.MinimumVersion))
                    {
                        // Same handling as for LatestVersion: update when UpdateUrl is set,
                        // otherwise show Texts[76] and exit.
                        if (this.CurrentConfig.UpdateUrl != null)
                        {
                            this.Texts[26] = this.Texts[75];
                            var updated2 = this.UpdateApplication();
                        }
                        else
                        {
                            this.ShowMessage(this.Texts[76], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            Environment.Exit(0);
                        }
                    }
                }
                // Client Build is too new to participate
                if (this.CurrentConfig.MaximumVersion != null)
                {
                    // The same numeric comparison against MaximumVersion. A build above it
                    // updates, or exits with Texts[77] when there is no UpdateUrl.
                    if (long.Parse(text9) > long.Parse(this.CurrentConfig.MaximumVersion))
                    {
                        if (this.CurrentConfig.UpdateUrl != null)
                        {
                            this.Texts[26] = this.Texts[75];
                            var updated3 = this.UpdateApplication();
                        }
                        else
                        {
                            this.ShowMessage(this.Texts[77], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            Environment.Exit(0);
                        }
                    }
                }
                // Picture Must Be Hosted on One of the Mirrors
                if (this.CurrentConfig.ImageUrl != null)
                {
                    flag2 = false;
                    num6 = 0;
                    // The picture is accepted only if IsSameHost matches it with at least one of
                    // the remaining mirrors. The loop stops at the first match.
                    while (num6 < this.CurrentConfig.MirrorUrls.Count)
                    {
                        if (this.IsSameHost(this.CurrentConfig.ImageUrl, this.CurrentConfig.MirrorUrls[num6]))
                        {
                            flag2 = true;
                            break;
                        }
                        num6++;
                    }
                    if (!flag2)
                    {
                        // Texts[90] is formatted with the setting name ShowPicture.
                        // DisablePicture's return value is not used; the pictureDisabled field is
                        // checked next instead.
                        this.ShowMessage(string.Format(this.Texts[90], "ShowPicture"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        var disabled = this.DisablePicture();
                    }
                    // Nothing to download once DisablePicture dropped the picture
                    if (!this.pictureDisabled)
                    {
                    // Texts[26] takes Texts[92] while the picture downloads to the temp folder.
                    // PictureFile is set only when DownloadFile succeeds, so after a failed
                    // download it keeps its earlier value.
                    this.Texts[26] = this.Texts[92];
                    var path = this.TempPath + "JustSyncArmA";
                    var pictureUrl = this.CurrentConfig.ImageUrl;
                    ed2 = new FileDescriptor(path, this.SanitizePath(pictureUrl.Split('/').Last()));
                    ed2.Url = this.CurrentConfig.ImageUrl;
                    if (this.DownloadFile(ed2))
                    {
                        this.PictureFile = ed2.AbsolutePath;
                    }
                    }
                }
                // Set Start Command for the Selected Server
                this.Texts[26] = string.Format(this.Texts[71], new object[]
                {
                    this.CurrentConfig.GameName,
                    this.CurrentConfig.ComName
                });
                // The status text was just set to Texts[71], filled with GameName and ComName.
                // SyncWorker then runs with the indexes 0 to 5, up to six at a time, and this call
                // blocks until all six have returned.
                Parallel.For(0, 6, new ParallelOptions { MaxDegreeOfParallelism = 6 }, this.SyncWorker);
                // Abort goes to the progress window once the sync work is done. The copied-config
                // notices that follow are the same ones the earlier exits display.
                this.ProgressWindow.DialogResult = DialogResult.Abort;
                if (singleConfigCopied)
                {
                    this.ShowMessage(string.Format(this.Texts[40], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                if (configsCopied)
                {
                    this.ShowMessage(string.Format(this.Texts[41], this.AppDataPath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                // true is the only value this method returns; every failure above either exits or
                // throws.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including an AggregateException from the parallel loops, is
                // passed to QE.A together with this manager, the owner and every local.
                QE.A(ex, new object[]
                {
                    this,
                    owner,
                    processes,
                    singleConfigCopied,
                    configsCopied,
                    parameter,
                    array2,
                    text2,
                    text3,
                    b2,
                    passwordFile,
                    archiverBytes,
                    text6,
                    text7,
                    text9,
                    array3,
                    counterRepairInfo,
                    counterRepair,
                    registryKey,
                    registryKey2,
                    serverName,
                    mandatory,
                    flag,
                    text,
                    webClient,
                    dd,
                    num,
                    serverCount,
                    num2,
                    localConfig,
                    serverSelection,
                    mirrorIndex,
                    mirrorFile,
                    random,
                    passwordForm,
                    num4,
                    flag2,
                    ed2,
                    num6
                });
                // A bare throw rethrows the caught exception and keeps its original stack trace.
                throw;
            }
        }
    }
}
