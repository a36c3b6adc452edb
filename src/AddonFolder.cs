using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace A
{
	// One folder of an addon (relative to the game root, e.g. "\@ace\addons") with the files listed
	// for it; as a top-level folder (B.ModFolders) it stands for the @mod folder itself.
	internal sealed class AddonFolder
	{
		// Folder as listed on the server (key)
		public string Folder
		{
			get
			{
				return this.folder;
			}
		}

		public List<FileDescriptorInt> Files
		{
			get
			{
				return this.files;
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

		// Folder on disk: game folder + the folder, or its separate-installation name (@mod + FolderSuffix)
		public string GetAbsolutePath()
		{
			return this.owner.GameDirectory + (this.owner.SeparateInstall ? this.localFolder : this.folder);
		}

		// Lower-case GetAbsolutePath(), compared with SyncManager.ConvertedText and SyncEntry.ParentKey (a Path.GetDirectoryName
		// result); taken through Path.GetFullPath so that it has the same separators as those (under Mono '/').
		public string GetAbsolutePathKey()
		{
			return Path.GetFullPath(this.GetAbsolutePath()).ToLower(CultureInfo.InvariantCulture);
		}

		// Name of the folder directly under the game root, e.g. "@ace" or "@ace_s"
		public string GetModName()
		{
			string path = this.owner.SeparateInstall ? this.localFolder : this.folder;
			return path.TrimStart('\\').Split('\\')[0];
		}

		private SyncManager owner;

		private string folder;

		private string localFolder;

		private List<FileDescriptorInt> files;

		private object syncRoot;

		internal AddonFolder(SyncManager owner, string folder, string localFolder, FileDescriptorInt firstFile)
		{
			this.owner = owner;
			this.folder = folder;
			this.localFolder = localFolder;
			this.files = new List<FileDescriptorInt>();
			this.files.Add(firstFile);
			this.syncRoot = new object();
		}
	}
}
