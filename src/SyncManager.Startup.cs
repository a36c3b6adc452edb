using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace A
{
	internal sealed partial class SyncManager
	{
		// Registry keys holding the game folder (value "MAIN"), searched like GameStartDialog does for the additional ArmA folder
		private static readonly string[] gameRegistryKeys = new string[]
		{
			"SOFTWARE\\Wow6432Node\\Bohemia Interactive Studio",
			"SOFTWARE\\Wow6432Node\\Bohemia Interactive",
			"SOFTWARE\\Bohemia Interactive Studio",
			"SOFTWARE\\Bohemia Interactive"
		};

		// Registry keys holding the TeamSpeak folder (default value)
		private static readonly string[] comRegistryKeys = new string[]
		{
			"SOFTWARE\\TeamSpeak 3 Client",
			"SOFTWARE\\Wow6432Node\\TeamSpeak 3 Client"
		};

		/// <summary>
		/// Starts a new instance of the program and ends this one
		/// </summary>
		public bool Restart()
		{
			Process.Start(Application.ExecutablePath);
			Environment.Exit(0);
			return true;
		}

		/// <summary>
		/// Replaces the running program with the version the server offers (CurrentConfig.UpdateUrl) and restarts it
		/// </summary>
		public bool UpdateApplication()
		{
			FileDescriptor update = new FileDescriptor(this.TempPath + "JustSyncArmA", this.SanitizePath(this.CurrentConfig.UpdateUrl.Split('/').Last()));
			update.Url = this.CurrentConfig.UpdateUrl;
			try
			{
				if (!this.DownloadFile(update))
				{
					this.ShowMessage(this.Texts[78], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					Environment.Exit(0);
				}
				if (this.CurrentConfig.LatestVersion != null && !string.Equals(AssemblyName.GetAssemblyName(update.AbsolutePath).Version.ToString(), this.CurrentConfig.LatestVersion))
				{
					this.ShowMessage(this.Texts[86], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					Environment.Exit(0);
				}
				// The old program is deleted at the next start (Initialize)
				File.Move(this.AssemblyLocation, this.AssemblyLocation + ".old");
				File.Move(update.AbsolutePath, this.AssemblyLocation);
			}
			catch
			{
				// A program renamed before the second move failed is put back in its place
				if (File.Exists(this.AssemblyLocation + ".old") && !File.Exists(this.AssemblyLocation))
				{
					File.Move(this.AssemblyLocation + ".old", this.AssemblyLocation);
				}
				this.ShowMessage(this.Texts[78], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				Environment.Exit(0);
			}
			return this.Restart();
		}

		/// <summary>
		/// Drops the picture of a server that is not hosted on one of its mirrors
		/// </summary>
		public bool DisablePicture()
		{
			this.pictureDisabled = true;
			return true;
		}

		// Set by DisablePicture: the server picture is not downloaded (ServerConfig.ImageUrl cannot be cleared, its setter needs an http .png URL)
		private bool pictureDisabled;

		/// <summary>
		/// Searches the game folder (indices 0-3) and the TeamSpeak folder (indices 4-5):
		/// the folder saved in the user profile when it is still valid, else the registry
		/// </summary>
		public void SyncWorker(int index)
		{
			if (index < 4)
			{
				string[] gameFiles = this.CurrentConfig.PrimaryEntries;
				if (SyncManager.ContainsFiles(this.UserProfile.SelectedGamePath, gameFiles, true))
				{
					this.GameDirectory = this.UserProfile.SelectedGamePath;
					return;
				}
				string found = this.RegLocationRecursive(SyncManager.gameRegistryKeys[index], "MAIN", gameFiles, index < 2, index % 2 == 0);
				lock (this.syncRoot)
				{
					if (this.GameDirectory.Length == 0 && SyncManager.ContainsFiles(found, gameFiles, true))
					{
						this.GameDirectory = found;
					}
				}
			}
			else
			{
				string[] comFiles = this.CurrentConfig.ComExecutables;
				if (SyncManager.ContainsFiles(this.UserProfile.SelectedComPath, comFiles, false))
				{
					this.ComPath = this.UserProfile.SelectedComPath;
					return;
				}
				string found = this.RegLocationRecursive(SyncManager.comRegistryKeys[index - 4], string.Empty, comFiles, false, false);
				lock (this.syncRoot)
				{
					if (this.ComPath.Length == 0 && SyncManager.ContainsFiles(found, comFiles, false))
					{
						this.ComPath = found;
					}
				}
			}
		}

		// True if the folder holds all (or, with all = false, any) of the files
		private static bool ContainsFiles(string folder, string[] files, bool all)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return false;
			}
			return all ? files.All(file => File.Exists(folder + "\\" + file)) : files.Any(file => File.Exists(folder + "\\" + file));
		}

		/// <summary>
		/// Text of the addon list of the chosen mirror (fetched again: Connect empties the temp folder)
		/// </summary>
		public string DownloadAddonList()
		{
			this.DownloadFile(this.MirrorFile);
			return File.ReadAllText(this.MirrorFile.AbsolutePath);
		}
	}
}
