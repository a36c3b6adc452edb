using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace A
{
    internal sealed partial class SyncManager
    {
        /// <summary>
        /// Result of RegLocationRecursive when no folder was found (GameStartDialog compares against it).
        /// </summary>
        public readonly string notfoundText = "notfound";

        /// <summary>
        /// Unpacks an archive with 7za.exe (AppDataPath) into the folder of target.
        /// The download completions count the unpack job in RunningJobs before they call this; the MD5 list (MainWindow) is not counted.
        /// </summary>
        public bool ExtractArchive(string archive, string target, FileDescriptorInt file, bool checksumList, bool option)
        {
            bool extracted = false;
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = AppDataPath + "\\7za.exe";
                startInfo.Arguments = "x \"" + archive + "\" -o\"" + Path.GetDirectoryName(target) + "\" -y";
                startInfo.WorkingDirectory = AppDataPath;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    extracted = process.ExitCode == 0;
                }
                if (extracted && file != null)
                {
                    FileInfo fileInformation = new FileInfo(file.GetExternalAbsolutePath());
                    UpdateCache.RegisterSyncedFile(file.GetExternalAbsolutePath(), file.GetOutgoingPath(), fileInformation.Length, ComputeStringMD5(fileInformation.CreationTime.ToString() + fileInformation.LastWriteTime.ToString()), file.Hash, file);
                }
            }
            catch
            {
                extracted = false;
            }
            if (!checksumList)
            {
                Interlocked.Decrement(ref RunningJobs);
            }
            if (!extracted)
            {
                ShowMessage(string.Format(Texts[24], archive), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                Environment.Exit(0);
            }
            return extracted;
        }

        /// <summary>
        /// Before Synchronize: asks (text 73) whether user-modified userconfig files of a selected addon may be overwritten.
        /// If not, they are taken out of the addon's file list for this run.
        /// </summary>
        public bool CheckUserconfig(Form owner)
        {
            for (int addon = 0; addon < Items.Count; addon++)
            {
                if (!Items[addon].IsSelected)
                {
                    continue;
                }
                SyncManager.l check = new SyncManager.l();
                check.addon = new SyncManager.k();
                check.addon.owner = this;
                check.addon.A = addon;
                check.sh = new object();
                check.si = false;
                RunParallel(Items[addon].Files.Count, new Action<int>(check.A));
                if (check.si)
                {
                    string question = string.Format(Texts[73], Items[addon].Name);
                    DialogResult answer = DialogResult.None;
                    owner.Invoke(new MethodInvoker(() => answer = MessageBox.Show(owner, question, owner.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)));
                    if (answer == DialogResult.No)
                    {
                        Items[addon].Files.RemoveAll(userFile => userFile.BypassValidation);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Looks for local copies of the addon files (copy instead of download), stamps the fingerprints of the
        /// installed files and tests/repairs the write access (texts 30, 53).
        /// Searched: the sibling folders of the game folder (other installations), the game folder's own
        /// subfolders and, when an addon has files in the game root, the root files.
        /// </summary>
        public bool ScanLocalFiles(Form owner)
        {
            SetStatusText(string.Format(Texts[30], CurrentConfig.GameName));
            SyncManager.o scan = new SyncManager.o();
            scan.owner = this;
            scan.sq = new List<string>();
            scan.entries = new List<SyncEntry>();
            scan.sp = 0;
            string neededAccessFile = SpecialFolderPath + "\\JustSyncArmA\\NeededAccess.txt";
            if (HasWriteAccess && File.Exists(neededAccessFile))
            {
                SetStatusText(Texts[53]);
                SyncManager.m repair = new SyncManager.m();
                repair.scan = scan;
                repair.sl = null;
                repair.sk = new List<string>(File.ReadAllText(neededAccessFile).Split('|'));
                repair.sk.RemoveAt(repair.sk.Count - 1);
                RunParallel(repair.sk.Count, new Action<int>(repair.A));
                File.Delete(neededAccessFile);
                SetStatusText(string.Format(Texts[30], CurrentConfig.GameName));
            }
            for (int addon = 0; addon < Items.Count; addon++)
            {
                SyncManager.r reset = new SyncManager.r();
                reset.owner = this;
                reset.sx = addon;
                RunParallel(Items[addon].Files.Count, new Action<int>(reset.A));
                if (Items[addon].IsSelected)
                {
                    SyncManager.n folders = new SyncManager.n();
                    folders.scan = scan;
                    folders.sn = addon;
                    RunParallel(Items[addon].Folders.Count, new Action<int>(folders.A));
                }
            }
            SyncManager.p search = new SyncManager.p();
            search.scan = scan;
            search.st = Directory.GetDirectories(Path.GetDirectoryName(GameDirectory));
            RunParallel(search.st.Length, index =>
            {
                try
                {
                    search.A(index);
                }
                catch
                {
                    // a sibling folder that cannot be listed (e.g. System Volume Information beside a game in a drive root)
                }
            });
            SyncManager.q gameFolders = new SyncManager.q();
            gameFolders.roots = search;
            gameFolders.sv = Directory.GetDirectories(GameDirectory);
            RunParallel(gameFolders.sv.Length, new Action<int>(gameFolders.A));
            if (scan.sp > 0)
            {
                scan.sq.AddRange(Directory.GetFiles(GameDirectory, "*.*", SearchOption.TopDirectoryOnly));
            }
            for (int i = 0; i < scan.sq.Count; i++)
            {
                scan.entries.Add(new SyncEntry(ToProgramPath(scan.sq[i])));
            }
            RunParallel(scan.entries.Count, new Action<int>(scan.A));
            RunParallel(scan.entries.Count, new Action<int>(scan.B));
            if (builder.Length > 0)
            {
                ReportNeededAccess(Texts[47]);
            }
            return true;
        }

        /// <summary>
        /// Gives account (null = the local Users group) the right to modify a file.
        /// </summary>
        public bool GrantFileAccess(string path, string account)
        {
            try
            {
                FileSecurity security = File.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(GetAccessIdentity(account), FileSystemRights.Modify, AccessControlType.Allow));
                File.SetAccessControl(path, security);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gives account (null = the local Users group) read, write and delete rights on a directory,
        /// inherited by its subfolders and files when inherit is set.
        /// </summary>
        public bool GrantDirectoryAccess(string directory, bool read, bool write, bool delete, bool inherit, string account)
        {
            try
            {
                FileSystemRights rights = 0;
                if (read)
                    rights |= FileSystemRights.ReadAndExecute;
                if (write)
                    rights |= FileSystemRights.Write;
                if (delete)
                    rights |= FileSystemRights.Delete | FileSystemRights.DeleteSubdirectoriesAndFiles;
                InheritanceFlags inheritance = inherit ? InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit : InheritanceFlags.None;
                DirectorySecurity security = Directory.GetAccessControl(directory);
                security.AddAccessRule(new FileSystemAccessRule(GetAccessIdentity(account), rights, inheritance, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(directory, security);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private IdentityReference GetAccessIdentity(string account)
        {
            if (account == null)
                return new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            return new NTAccount(account);
        }

        /// <summary>
        /// Plans one file (copy, delta update, download) before the sizes are summed.
        /// </summary>
        public void CheckFile(int addon, int file)
        {
            FileDescriptorInt entry = Items[addon].Files[file];
            entry.NeedsCopy = false;
            entry.NeedsUpdate = false;
            entry.NeedsDownload = false;
            entry.GetDownloadTimes();
        }

        /// <summary>
        /// Directory.GetFiles joins with '/' under Mono: a file of the game folder gets the program's own form
        /// (GameDirectory + "\..."), so that it meets GetOutgoingPath and is not taken for a copy of itself.
        /// </summary>
        private string ToProgramPath(string path)
        {
            if (path.StartsWith(GameDirectory + "/", StringComparison.OrdinalIgnoreCase))
                return GameDirectory + path.Substring(GameDirectory.Length).Replace('/', '\\');
            return path;
        }

        public void CopyLocalFile(int addon, int file)
        {
            SyncManager.ac copy = new SyncManager.ac();
            copy.addon = CreateAddonScope(addon);
            copy.uc = addon;
            copy.B = file;
            copy.A();
        }

        public void UpdateFile(int addon, int file)
        {
            SyncManager.ad update = new SyncManager.ad();
            update.addon = CreateAddonScope(addon);
            update.ue = addon;
            update.B = file;
            update.A();
        }

        public void DownloadFile(int addon, int file)
        {
            SyncManager.ae download = new SyncManager.ae();
            download.addon = CreateAddonScope(addon);
            download.ug = addon;
            download.B = file;
            download.A();
        }

        public void DownloadPackage(int addon)
        {
            SyncManager.af download = new SyncManager.af();
            download.addon = CreateAddonScope(addon);
            download.ui = addon;
            download.A();
        }

        public void DeleteTrashFile(string path)
        {
            SyncManager.ag trash = new SyncManager.ag();
            trash.ul = new string[] { path };
            trash.A(0);
        }

        /// <summary>
        /// Moves one unpacked plug-in file from TempPath\JustSyncArmA\TS into ComPath (an existing file is moved
        /// aside into the trash folder or TempPath first). The third value is the caller's token; the lock is syncRoot.
        /// </summary>
        public void InstallPluginFile(string path, bool useTrash, object state)
        {
            SyncManager.IB install = new SyncManager.IB();
            install.package = new SyncManager.af();
            install.package.addon = CreateAddonScope(0);
            install.package.uj = new string[] { path };
            install.um = useTrash;
            install.un = new Random(Guid.NewGuid().GetHashCode());
            install.A(0);
        }

        /// <summary>
        /// Deletes the files of one addon folder that the server no longer lists (jsa_version.txt of a mod root stays).
        /// </summary>
        public void DeleteObsoleteFile(int addon, int folder)
        {
            CreateAddonScope(addon).A(folder);
        }

        /// <summary>
        /// Writes jsa_version.txt (the server version) into every @mod folder of the addon (read back by VersionsDialog).
        /// </summary>
        public void WriteModVersions(int addon)
        {
            SyncManager.w scope = CreateAddonScope(addon);
            for (int folder = 0; folder < Items[addon].ModFolders.Count; folder++)
            {
                scope.K(folder);
            }
        }

        /// <summary>
        /// Reads the update cache of the selected server into UpdateCache and matches it against the addons (text 93).
        /// </summary>
        public bool LoadUpdateCache()
        {
            SetStatusText(Texts[93]);
            UpdateCache.Load();
            UpdateCache.MatchAll();
            SetStatusText(string.Empty);
            return true;
        }

        /// <summary>
        /// The game folder changed: drop the cache entries outside it or whose file is gone.
        /// </summary>
        public bool OnGameDirectoryChanged(bool flag)
        {
            return UpdateCache.Cleanup();
        }

        /// <summary>
        /// Registry search (HKLM and HKCU) for a folder given by valueName under key that holds files.
        /// </summary>
        public string RegLocationRecursive(string key, string valueName, string[] files, bool searchSubKeys, bool allFilesRequired)
        {
            SyncManager.RegistrySearch search = new SyncManager.RegistrySearch();
            search.uz = key;
            search.B = valueName;
            search.vc = files;
            search.va = searchSubKeys;
            search.vb = allFilesRequired;
            search.C = null;
            Parallel.For(0, 2, new Action<int>(search.A));
            if (search.C == null)
                return notfoundText;
            return search.C;
        }

        private SyncManager.w CreateAddonScope(int addon)
        {
            SyncManager.w scope = new SyncManager.w();
            scope.sync = new SyncManager.ab();
            scope.sync.owner = this;
            scope.th = addon;
            return scope;
        }

        private void SetStatusText(string text)
        {
            StatusLabel.Invoke(new Action<string>(value => StatusLabel.Text = value), text);
        }

        private static void RunParallel(int count, Action<int> body)
        {
            if (count == 0)
                return;
            ParallelOptions options = new ParallelOptions();
            options.MaxDegreeOfParallelism = count;
            Parallel.For(0, count, options, body);
        }
    }
}
