/*
 * Downloads the client configurations listed in the current config's extra URLs, but only those
 * whose host matches a mirror URL. When a download loads without errors and its text differs from
 * the local config file, it overwrites that file and the current config becomes the entry with the
 * same Id. Entries that fail to download or load are dropped, and if none remain the user is told
 * and the application restarts.
 */
#region Using Directives

using System;

using MetroFramework.Components;
using MetroFramework.Forms;

using System.IO;
using System.Windows.Forms;
using System.Linq;

#endregion

namespace A
{
	internal sealed partial class SyncManager
	{
		#region Public Properties

		#endregion

		#region Private Methods

		private bool HandleClientConfig()
		{
			try
			{
				// Without newclientconfig entries there is nothing to update (the check below is meant for entries that all failed)
				if (CurrentConfig.ExtraUrls.Count == 0)
				{
					return true;
				}
				for (int i = 0; i < CurrentConfig.ExtraUrls.Count; i++)
				{
					// The restored text is written back into the list, so later steps and the
					// stored URL use the restored form.
					CurrentConfig.ExtraUrls[i] = RestoreSanitizedText(CurrentConfig.ExtraUrls[i], false);

					bool found = false;
					for (int j = 0; j < CurrentConfig.MirrorUrls.Count; j++)
					{
						if (IsSameHost(CurrentConfig.ExtraUrls[i], CurrentConfig.MirrorUrls[j]))
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						DialogResult dialogResult = ShowMessage(string.Format(Texts[90], "NewClientConfig"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						if (dialogResult == DialogResult.Yes)
						{
							this.Restart();
						}
						// A configuration from a server outside DownloadServers is not downloaded
						continue;
					}

					string path = TempPath + "JustSyncArmA";

					string name = CurrentConfig.ExtraUrls[i];

					// The file name is the text after the last backslash, passed through
					// SanitizePath; a URL with no backslash is passed whole.
					FileDescriptor clientConfig = new FileDescriptor(path, SanitizePath(name.Split(new char[] { '\\' }).Last()));
					clientConfig.Url = CurrentConfig.ExtraUrls[i];
					if (File.Exists(clientConfig.AbsolutePath))
					{
						File.Delete(clientConfig.AbsolutePath);
					}
					if (DownloadFile(clientConfig))
					{
						ConfigFile repository = new ConfigFile(this, clientConfig.RelativePath, clientConfig.FileName);
						repository.Load();
						if (!repository.HasErrors)
						{
							// Only differing text triggers the profile save, the overwrite and the
							// config switch; identical content leaves everything unchanged.
							if (File.ReadAllText(CurrentConfig.AbsolutePath) != File.ReadAllText(repository.AbsolutePath))
							{
								UserProfile.Save();
								File.WriteAllText(CurrentConfig.AbsolutePath, File.ReadAllText(repository.AbsolutePath));
								for (int j = 0; j < repository.Configs.Count; j++)
								{
									if (repository.Configs[j].Id == CurrentConfig.Id)
									{
										CurrentConfig = repository.Configs[j];
										// Returning here skips any remaining extra URLs.
										return true;
									}
								}
								ShowMessage(Texts[91], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
								this.Restart();
							}
						}
						else
						{
							// Stepping i back keeps the entry that shifts into index i from being
							// skipped, e.g. removing index 1 of three leaves the next one checked
							// at index 1.
							CurrentConfig.ExtraUrls.RemoveAt(i);
							i--;
						}
					}
					else
					{
						CurrentConfig.ExtraUrls.RemoveAt(i);
						i--;
					}
				}
				if (CurrentConfig.ExtraUrls.Count == 0)
				{
					ShowMessage(string.Format(Texts[45] + "\n\"{0}\"", CurrentConfig.AbsolutePath), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					this.Restart();
				}
			}
			catch (Exception ex)
			{
				ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				this.Restart();
			}
			return true;
		}

		private void ShowProgress()
		{
			ProgressWindow = new ProgressWindow(this);
			ProgressWindow.MaximizeBox = false;
			ProgressWindow.MinimizeBox = false;
			// ShowDialog blocks the caller until the progress window closes.
			ProgressWindow.ShowDialog();
		}

		#endregion
	}
}
