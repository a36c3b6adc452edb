/*
 * Holds the settings of one server entry as a ConfigFile subclass: entry and URL collections,
 * version and address strings, display names, launch flags and a thread count, each behind a
 * property. Several setters check the incoming value and keep the old one when the check fails, so
 * a rejected assignment leaves no trace and raises no error. Many public properties read and write
 * a backing field with a different name, so trace a value by its field, not by the property name.
 * The constructor fills every field with a default before any property is set.
 */
using System;
using System.Collections.Generic;

namespace A
{
    internal sealed class ServerConfig : ConfigFile
    {
        public string[] PrimaryEntries
        {
            get
            {
                return this.primaryEntries;
            }
            set
            {
                this.primaryEntries = value;
            }
        }

        public string[] SecondaryEntries
        {
            get
            {
                return this.secondaryEntries;
            }
            set
            {
                this.secondaryEntries = value;
            }
        }

        public string[] ComExecutables
        {
            get
            {
                return this.comExecutables;
            }
            set
            {
                this.comExecutables = value;
            }
        }

        /// <summary>
        /// The setter checks only the element at one fixed index for "http" anywhere in its text,
        /// and the other elements are not inspected. A null array, or one too short for that index,
        /// throws instead of being rejected.
        /// </summary>
        public string[] SourceUrls
        {
            get
            {
                return this.sourceUrls;
            }
            set
            {
                bool flag = value[VD.A(52552)].Contains("http");
                if (flag)
                {
                    this.sourceUrls = value;
                }
            }
        }

        public List<string> MirrorUrls
        {
            get
            {
                return this.mirrorUrls;
            }
            set
            {
                // The list is filtered in place. The caller's own List object is the one stored
                // here, and it loses every entry that fails the QF.A check against "http".
                this.mirrorUrls = value;
                int i = VD.A(52556);
                while (i < this.mirrorUrls.Count)
                {
                    bool flag = !QF.A(this.mirrorUrls[i], "http", (StringComparison)VD.A(52560));
                    if (flag)
                    {
                        int index = i;
                        // Before RemoveAt, i is moved back by one VD.A constant, and the end of
                        // the loop moves it forward by another. Together they decide which slot is
                        // checked after the later entries shift left.
                        i = index - VD.A(52564);
                        this.mirrorUrls.RemoveAt(index);
                    }
                    i += VD.A(52568);
                }
            }
        }

        public List<string> ExtraUrls
        {
            get
            {
                return this.extraUrls;
            }
            set
            {
                // The filtering matches MirrorUrls: the passed list itself is shortened in place,
                // and no copy is taken.
                this.extraUrls = value;
                int i = VD.A(52572);
                while (i < this.extraUrls.Count)
                {
                    bool flag = !QF.A(this.extraUrls[i], "http", (StringComparison)VD.A(52576));
                    if (flag)
                    {
                        int index = i;
                        i = index - VD.A(52580);
                        this.extraUrls.RemoveAt(index);
                    }
                    i += VD.A(52584);
                }
            }
        }

        /// <summary>
        /// Reads and writes the title field, which the constructor sets to an empty string.
        /// </summary>
        public string BetaFolders
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Backed by serverName, which defaults to MAB.A.
        /// </summary>
        public string MinimumVersion
        {
            get
            {
                return this.serverName;
            }
            set
            {
                this.serverName = value;
            }
        }

        /// <summary>
        /// Backed by the serverPassword field, which defaults to MAB.A.
        /// </summary>
        public string MaximumVersion
        {
            get
            {
                return this.serverPassword;
            }
            set
            {
                this.serverPassword = value;
            }
        }

        /// <summary>
        /// Backed by serverAddress. The setter stores the value only when splitting it on one fixed
        /// character gives a piece count that passes the fixed comparison; otherwise the old
        /// address stays. A null value throws at Split.
        /// </summary>
        public string LatestVersion
        {
            get
            {
                return this.serverAddress;
            }
            set
            {
                string address = value;
                char[] chars = new char[VD.A(52588)];
                chars[VD.A(52592)] = (char)VD.A(52596);
                bool flag = address.Split(chars).Length - VD.A(52600) == VD.A(52604);
                if (flag)
                {
                    this.serverAddress = value;
                }
            }
        }

        public string UpdateUrl
        {
            get
            {
                return this.websiteUrl;
            }
            set
            {
                // Contains finds "http" anywhere in the string, not only at its start, and a null
                // value throws.
                bool flag = value.Contains("http");
                if (flag)
                {
                    this.websiteUrl = value;
                }
            }
        }

        public string ImageUrl
        {
            get
            {
                return this.imageUrl;
            }
            set
            {
                // Both checks must pass, QF.A against "http" and RI.A against ".png"; if either
                // fails, the previous imageUrl is kept.
                bool flag = QF.A(value, "http", (StringComparison)VD.A(52608));
                if (flag)
                {
                    bool flag2 = RI.A(value, ".png", (StringComparison)VD.A(52612));
                    if (flag2)
                    {
                        this.imageUrl = value;
                    }
                }
            }
        }

        public string FolderSuffix
        {
            get
            {
                return this.folderSuffix;
            }
            set
            {
                // The suffix must contain an underscore and have a length strictly between two
                // fixed bounds. The default "_s" is written directly in the constructor and never
                // goes through these checks.
                bool flag = value.Contains("_");
                if (flag)
                {
                    bool flag2 = value.Length > VD.A(52616);
                    if (flag2)
                    {
                        bool flag3 = value.Length < VD.A(52620);
                        if (flag3)
                        {
                            this.folderSuffix = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Backed by shortcutArguments, which starts as an empty string.
        /// </summary>
        public string LaunchOptions
        {
            get
            {
                return this.shortcutArguments;
            }
            set
            {
                this.shortcutArguments = value;
            }
        }

        public string ShortcutName
        {
            get
            {
                return this.shortcutName;
            }
            set
            {
                this.shortcutName = value;
            }
        }

        /// <summary>
        /// Backed by comServerAddress. A null field reads back as string.Empty, so callers never
        /// get null here, even though the setter stores null as given.
        /// </summary>
        public string GroupName
        {
            get
            {
                bool flag = this.comServerAddress == null;
                string result;
                if (flag)
                {
                    result = string.Empty;
                }
                else
                {
                    result = this.comServerAddress;
                }
                return result;
            }
            set
            {
                this.comServerAddress = value;
            }
        }

        public string GameName
        {
            get
            {
                return this.gameName;
            }
            set
            {
                this.gameName = value;
            }
        }

        public string ComName
        {
            get
            {
                return this.comName;
            }
            set
            {
                this.comName = value;
            }
        }

        /// <summary>
        /// Backed by comServerPassword, with the same null-to-empty rule on read as GroupName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                bool flag = this.comServerPassword == null;
                string result;
                if (flag)
                {
                    result = string.Empty;
                }
                else
                {
                    result = this.comServerPassword;
                }
                return result;
            }
            set
            {
                this.comServerPassword = value;
            }
        }

        /// <summary>
        /// Backed by modPath, which defaults to MAB.A.
        /// </summary>
        public string MissingParameters
        {
            get
            {
                return this.modPath;
            }
            set
            {
                this.modPath = value;
            }
        }

        /// <summary>
        /// Backed by the startGame field.
        /// </summary>
        public bool NoShortcut
        {
            get
            {
                return this.startGame;
            }
            set
            {
                this.startGame = value;
            }
        }

        /// <summary>
        /// Backed by the startCom field.
        /// </summary>
        public bool AllowCustomParameters
        {
            get
            {
                return this.startCom;
            }
            set
            {
                this.startCom = value;
            }
        }

        /// <summary>
        /// Backed by the createShortcut field.
        /// </summary>
        public bool UseDeltaUpdate
        {
            get
            {
                return this.createShortcut;
            }
            set
            {
                this.createShortcut = value;
            }
        }

        /// <summary>
        /// Passes program, name and file to ConfigFile and also keeps program in its own field. The
        /// fields are written directly, so none of the defaults passes through the property checks
        /// or the ThreadCount clamp.
        /// </summary>
        internal ServerConfig(int id, SyncManager program, string name, string file) : base(program, name, file)
        {
            this.program = program;
            // Only the slots assigned here get empty strings. No real URL is present until the
            // SourceUrls setter accepts one.
            string[] urls = new string[VD.A(52640)];
            urls[VD.A(52644)] = string.Empty;
            urls[VD.A(52648)] = string.Empty;
            this.sourceUrls = urls;
            this.id = id;
            this.primaryEntries = TBB.A;
            this.secondaryEntries = TBB.A;
            // The two default client executable names fill the comExecutables slots; the
            // ComExecutables setter can replace the whole array without any check.
            string[] executables = new string[VD.A(52652)];
            executables[VD.A(52656)] = "ts3client_win32.exe";
            executables[VD.A(52660)] = "ts3client_win64.exe";
            this.comExecutables = executables;
            this.mirrorUrls = new List<string>();
            this.extraUrls = new List<string>();
            this.title = string.Empty;
            this.serverName = MAB.A;
            this.serverPassword = MAB.A;
            this.serverAddress = MAB.A;
            this.websiteUrl = MAB.A;
            this.imageUrl = MAB.A;
            this.folderSuffix = "_s";
            this.shortcutArguments = string.Empty;
            this.shortcutName = "ArmA(JustSyncArmA)";
            this.comServerAddress = MAB.A;
            this.comServerPassword = MAB.A;
            this.gameName = "ArmA";
            this.comName = "Teamspeak 3";
            this.modPath = MAB.A;
            this.startGame = VD.A(52664) != 0;
            this.startCom = VD.A(52668) != 0;
            this.createShortcut = VD.A(52672) != 0;
            // The initial thread count is a VD.A constant that is not clamped.
            this.threadCount = VD.A(52676);
        }

        /// <summary>
        /// The setter first stores value, then tests the original value against both bounds. An
        /// input below the low bound is replaced by one fallback constant, an input above the high
        /// bound by another, and an in-range input is kept as given.
        /// </summary>
        public int ThreadCount
        {
            get
            {
                return this.threadCount;
            }
            set
            {
                this.threadCount = value;
                bool flag = value < VD.A(52624);
                if (flag)
                {
                    this.threadCount = VD.A(52628);
                }
                bool flag2 = value > VD.A(52632);
                if (flag2)
                {
                    this.threadCount = VD.A(52636);
                }
            }
        }

        /// <summary>
        /// Read-only, fixed by the id passed to the constructor.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
        }

        private SyncManager program;

        private string[] primaryEntries;

        private string[] secondaryEntries;

        private string[] comExecutables;

        private string[] sourceUrls;

        private List<string> mirrorUrls;

        private List<string> extraUrls;

        private string title;

        private string serverName;

        private string serverPassword;

        private string serverAddress;

        private string websiteUrl;

        private string imageUrl;

        private string folderSuffix;

        private string shortcutArguments;

        private string shortcutName;

        private string comServerAddress;

        private string comServerPassword;

        private string gameName;

        private string comName;

        private string modPath;

        private bool startGame;

        private bool startCom;

        private bool createShortcut;

        private int threadCount;

        private int id;
    }
}
