using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MetroFramework.Controls;

namespace A
{
	// One addon of the selected server: a 5-line block of the addon list (MainWindow.LoadAddons) and its row
	// in the main window (check box, name, version, progress bar).
	internal sealed class Addon
	{
		public MetroCheckBox CheckBox
		{
			get
			{
				return this.checkBox;
			}
		}

		public MetroLabel NameLabel
		{
			get
			{
				return this.nameLabel;
			}
		}

		public MetroLabel VersionLabel
		{
			get
			{
				return this.versionLabel;
			}
		}

		public MetroProgressBar ProgressBar
		{
			get
			{
				return this.progressBar;
			}
		}

		// Display name (block line 3)
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		// Folder of the addon on the mirror (the "addon..." line)
		public string ServerFolder
		{
			get
			{
				return this.serverFolder;
			}
		}

		// Version on the server (block line 5; written to jsa_version.txt)
		public string Version
		{
			get
			{
				return this.version;
			}
		}

		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				this.isSelected = value;
			}
		}

		// The addon carries a TeamSpeak plug-in package, so it needs the com path
		public bool IsPackage
		{
			get
			{
				return this.isPackage;
			}
		}

		// Exclusive selection group (0 = none, optional addons = 50)
		public int Group
		{
			get
			{
				return this.group;
			}
		}

		// Optional addon ("+" at the end of the "addon..." line)
		public bool IsOptional
		{
			get
			{
				return this.isOptional;
			}
		}

		// The server requires the addon: preselected and not optional; its check box stays disabled
		public bool IsRequired
		{
			get
			{
				return this.isPreselected && !this.isOptional;
			}
		}

		// Entries of the addon's MD5.txt
		public List<FileDescriptorInt> Files
		{
			get
			{
				return this.files;
			}
		}

		// Every folder of the addon
		public List<AddonFolder> Folders
		{
			get
			{
				return this.folders;
			}
		}

		// Top-level @mod folders of the addon
		public List<AddonFolder> ModFolders
		{
			get
			{
				return this.modFolders;
			}
		}

		// TeamSpeak plug-in package (32/64 bit)
		public PluginPackage Package
		{
			get
			{
				return this.package;
			}
		}

		// Bytes to download (computed by ComputeSizes)
		public long DownloadSize
		{
			get
			{
				return this.downloadSize;
			}
		}

		// Bytes to copy from local files (computed by ComputeSizes)
		public long UpdateSize
		{
			get
			{
				return this.updateSize;
			}
		}

		public bool AddFile(FileDescriptorInt file)
		{
			lock (this.syncRoot)
			{
				this.files.Add(file);
			}
			return true;
		}

		// Two packages may be listed (32 and 64 bit); the one that fits the operating system is kept
		public bool SetPackage(PluginPackage package)
		{
			string bitness = Environment.Is64BitOperatingSystem ? "64Bit" : "32Bit";
			lock (this.syncRoot)
			{
				if (this.package == null || string.Equals(package.Bitness, bitness))
				{
					this.package = package;
				}
				this.isPackage = true;
			}
			return true;
		}

		public bool AddFolder(AddonFolder folder)
		{
			lock (this.syncRoot)
			{
				this.folders.Add(folder);
			}
			return true;
		}

		public bool AddModFolder(AddonFolder folder)
		{
			lock (this.syncRoot)
			{
				this.modFolders.Add(folder);
			}
			return true;
		}

		// Plans every file (local copy, delta update or download), sums the bytes to download ([0]) and
		// to copy ([1]), shows the progress in owner.AdditionalText and ends the size calculation.
		public long[] ComputeSizes()
		{
			long download = 0L;
			long copy = 0L;
			int planned = 0;
			int count = this.files.Count;
			ParallelOptions options = new ParallelOptions();
			options.MaxDegreeOfParallelism = Math.Max(1, count);
			Parallel.For(0, count, options, delegate(int index)
			{
				long[] sizes = this.files[index].GetDownloadTimes();
				Interlocked.Add(ref download, sizes[0]);
				Interlocked.Add(ref copy, sizes[1]);
				int done = Interlocked.Increment(ref planned);
				this.owner.AdditionalText = (done * 100 / count).ToString() + "%";
			});
			this.downloadSize = download;
			this.updateSize = copy;
			this.owner.CalculatingSizes = false;
			return new long[] { download, copy };
		}

		private SyncManager owner;

		private MetroCheckBox checkBox;

		private MetroLabel nameLabel;

		private MetroLabel versionLabel;

		private MetroProgressBar progressBar;

		private string name;

		private string serverFolder;

		private string version;

		private bool isOptional;

		private bool isPreselected;

		private bool isSelected;

		private bool isPackage;

		private int group;

		private List<FileDescriptorInt> files;

		private List<AddonFolder> folders;

		private List<AddonFolder> modFolders;

		private PluginPackage package;

		private long downloadSize;

		private long updateSize;

		private object syncRoot;

		internal Addon(SyncManager owner, MetroCheckBox checkBox, MetroLabel nameLabel, MetroLabel versionLabel, MetroProgressBar progressBar, string name, string serverFolder, string version, bool isOptional, bool isPreselected, int group)
		{
			this.owner = owner;
			this.checkBox = checkBox;
			this.nameLabel = nameLabel;
			this.versionLabel = versionLabel;
			this.progressBar = progressBar;
			this.name = name;
			this.serverFolder = serverFolder;
			this.version = version;
			this.isOptional = isOptional;
			this.isPreselected = isPreselected;
			this.isSelected = isPreselected;
			this.group = group;
			this.files = new List<FileDescriptorInt>();
			this.folders = new List<AddonFolder>();
			this.modFolders = new List<AddonFolder>();
			this.syncRoot = new object();
			if (this.IsRequired)
			{
				checkBox.Invoke(new Action<bool>(value => checkBox.Enabled = value), new object[] { false });
			}
		}
	}
}
