#region Using Directives

using System;

using MetroFramework.Components;
using MetroFramework.Forms;

using System.IO;
using System.Windows.Forms;
using System.Linq;

#endregion

namespace JustSyncArmA.Configuration
{
	internal sealed partial class QB
	{
		#region Public Properties
		public string ArmaPath { set; get; }

		#endregion

		#region Private Methods

		private bool HandleClientConfig()
		{
			try
			{
				for (int i = 0; i < Settings.Names.Count; i++)
				{
					Settings.Names[i] = NormalizeName(Settings.Names[i], false);

					bool found = false;
					for (int j = 0; j < Settings.ClientConfigs.Count; j++)
					{
						if (IsSameConfig(Settings.Names[i], Settings.ClientConfigs[j]))
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						DialogResult dialogResult = MessageBox(string.Format(Language[StringId.NewClientConfig], "NewClientConfig"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						bool saved = this.Save();
					}

					string path = C + "JustSyncArmA";

					string name = Settings.Names[i];

					SyncConfig clientConfig = new SyncConfig(path, ToConfigFileName(name.Split(new char[] { '\\' }).Last()));
					clientConfig.Name = Settings.Names[i];
					if (File.Exists(clientConfig.ClientFile))
					{
						File.Delete(clientConfig.ClientFile);
					}
					if (Configure(clientConfig))
					{
						SyncRepository repository = new SyncRepository(this, clientConfig.Repository, clientConfig.Identifier);
						bool updated = repository.Update();
						if (!repository.HasError)
						{
							if (File.ReadAllText(CurrentConfig.ClientFile) != File.ReadAllText(repository.ClientFile))
							{
								bool settingsSaved = Settings.Save();
								File.WriteAllText(CurrentConfig.ClientFile, File.ReadAllText(repository.ClientFile));
								for (int j = 0; j < repository.Configs.Count; j++)
								{
									if (repository.Configs[j].Identifier == CurrentConfig.Identifier)
									{
										CurrentConfig = repository.Configs[j];
										return true;
									}
								}
								DialogResult dialogResult2 = MessageBox(Language[StringId.ClientConfigError], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
								bool saved = this.Save();
							}
						}
						else
						{
							Settings.Names.RemoveAt(i);
							i--;
						}
					}
					else
					{
						Settings.Names.RemoveAt(i);
						i--;
					}
				}
				if (Settings.Names.Count == 0)
				{
					DialogResult dialogResult3 = MessageBox(string.Format(Language[StringId.SyncConfigError] + "\n\"{0}\"", CurrentConfig.ClientFile), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					bool saved = this.Save();
				}
			}
			catch (Exception ex)
			{
				DialogResult dialogResult4 = MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				bool saved = this.Save();
			}
			return true;
		}

		private void Initialize()
		{
			ea = new ConfigForm(this);
			ea.MaximizeBox = false;
			ea.MinimizeBox = false;
			DialogResult dialogResult = ea.ShowDialog();
		}

		#endregion
	}
}
