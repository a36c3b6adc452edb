/*
 * Keeps the user's last choices (selected config, paths, custom game parameters, window size and
 * parameter index) and writes them to Userprofile.conf under the program's AppDataPath. The
 * constructor sets defaults and then calls Load. Values found in the file override those defaults,
 * and missing keys keep them. Save writes every key as one "Key~value" text joined with "|", and
 * Load matches the same key names when reading back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace A
{
	internal sealed class UserProfile : FileDescriptor
	{
		public string LastSelectedConfigFileName
		{
			get
			{
				return this.lastSelectedConfigFileName;
			}
			set
			{
				this.lastSelectedConfigFileName = value;
			}
		}

		public int LastSelectedConfigFileId
		{
			get
			{
				return this.lastSelectedConfigFileId;
			}
			set
			{
				this.lastSelectedConfigFileId = value;
			}
		}

		public string SelectedGamePath
		{
			get
			{
				return this.selectedGamePath;
			}
			set
			{
				this.selectedGamePath = value;
			}
		}

		public string SelectedComPath
		{
			get
			{
				return this.selectedComPath;
			}
			set
			{
				this.selectedComPath = value;
			}
		}

		public string SelectedModPath
		{
			get
			{
				return this.selectedModPath;
			}
			set
			{
				this.selectedModPath = value;
			}
		}

		public string SelectedShortcutPath
		{
			get
			{
				return this.selectedShortcutPath;
			}
			set
			{
				this.selectedShortcutPath = value;
			}
		}

		public List<string> CustomGameParameters
		{
			get
			{
				return this.customGameParameters;
			}
			set
			{
				this.customGameParameters = value;
			}
		}

		public string SelectedEntry
		{
			get
			{
				return this.selectedEntry;
			}
			set
			{
				this.selectedEntry = value;
			}
		}

		public int[] ConfigWindowSize
		{
			get
			{
				return this.configWindowSize;
			}
			set
			{
				this.configWindowSize = value;
			}
		}

		public int LastSelectedCustomGameParameterIndex
		{
			get
			{
				return this.lastSelectedCustomGameParameterIndex;
			}
			set
			{
				this.lastSelectedCustomGameParameterIndex = value;
			}
		}

		/// <summary>
		/// Each parameter is appended with a trailing "°", then Remove cuts characters off the end
		/// of the builder. An empty list skips this block, so Remove never runs on an empty
		/// builder.
		/// </summary>
		public bool Save()
		{
			StringBuilder parameters = new StringBuilder();
			bool flag = this.customGameParameters.Count > VD.A(52680);
			if (flag)
			{
				for (int i = VD.A(52684); i < this.customGameParameters.Count; i += VD.A(52688))
				{
					parameters.Append(this.customGameParameters[i] + "°");
				}
				parameters.Remove(parameters.Length - VD.A(52692), VD.A(52696));
			}
			// The parts array alternates literal key markers with their values, and the joined
			// text in content becomes the whole file body. SelectedEntry has no key, so it is not
			// kept across a save and load.
			string[] parts = new string[VD.A(52700)];
			parts[VD.A(52704)] = "LastSelectedConfigFileName~";
			parts[VD.A(52708)] = this.LastSelectedConfigFileName;
			parts[VD.A(52712)] = "|LastSelectedConfigFileID~";
			parts[VD.A(52716)] = this.LastSelectedConfigFileId.ToString();
			parts[VD.A(52720)] = "|SelectedGamePath~";
			parts[VD.A(52724)] = this.SelectedGamePath;
			parts[VD.A(52728)] = "|SelectedComPath~";
			parts[VD.A(52732)] = this.SelectedComPath;
			parts[VD.A(52736)] = "|SelectedModPath~";
			parts[VD.A(52740)] = this.SelectedModPath;
			parts[VD.A(52744)] = "|SelectedShortcutPath~";
			parts[VD.A(52748)] = this.SelectedShortcutPath;
			parts[VD.A(52752)] = "|CustomGameParameters~";
			parts[VD.A(52756)] = parameters.ToString();
			parts[VD.A(52760)] = "|WindowSize4Configs~";
			// Two ConfigWindowSize elements are written with "x" between them, and Load's
			// WindowSize4Configs case splits them back into two numbers.
			parts[VD.A(52764)] = this.ConfigWindowSize[VD.A(52768)].ToString();
			parts[VD.A(52772)] = "x";
			parts[VD.A(52776)] = this.ConfigWindowSize[VD.A(52780)].ToString();
			parts[VD.A(52784)] = "|LastSelectedCustomGameParameterIndex~";
			parts[VD.A(52788)] = this.LastSelectedCustomGameParameterIndex.ToString();
			this.content = string.Concat(parts);
			// If FF.A finds the file, the path goes to JH.A first. Otherwise the Userprofile
			// folder is checked with HI.A and passed to GI.A when that check fails. IH.A then
			// writes content to the file path.
			bool flag2 = FF.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf");
			if (flag2)
			{
				JH.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf");
			}
			else
			{
				bool flag3 = !HI.A(this.program.AppDataPath + "\\Userprofile");
				if (flag3)
				{
					GI.A(this.program.AppDataPath + "\\Userprofile");
				}
			}
			IH.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf", this.content);
			// Returns a fixed constant whatever the file calls did.
			return VD.A(52792) != 0;
		}

		/// <summary>
		/// Does nothing when FF.A reports no file. Values go through the public setters and replace
		/// the constructor defaults.
		/// </summary>
		private bool Load()
		{
			bool flag = FF.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf");
			if (flag)
			{
				string text = IF.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf");
				char[] lineSeparator = new char[VD.A(52796)];
				lineSeparator[VD.A(52800)] = (char)VD.A(52804);
				string[] array = text.Split(lineSeparator);
				// Text holding any of the older "Name=" markers is not parsed: the file is passed
				// to JH.A, and Load returns a constant at once, leaving every default in place.
				bool flag2 = text.Contains("LastSelectedConfigFile=") || (text.Contains("WindowSize4Configs=") || (text.Contains("SelectedArmAPath=") || (text.Contains("SelectedTeamSpeakPath=") || (text.Contains("SelectedModPath=") || (text.Contains("SuppressQuestion=") || (text.Contains("SelectedShortcutPath=") || text.Contains("CustomGameParameters=")))))));
				if (flag2)
				{
					JH.A(this.program.AppDataPath + "\\Userprofile\\Userprofile.conf");
					return VD.A(52808) != 0;
				}
				for (int i = VD.A(52812); i < array.Length; i += VD.A(52972))
				{
					string text2 = array[i];
					char[] pairSeparator = new char[VD.A(52816)];
					pairSeparator[VD.A(52820)] = (char)VD.A(52824);
					string[] array2 = text2.Split(pairSeparator);
					// A fixed piece of each line selects the key. Unknown keys fall through the
					// switch and are ignored, and a line split into too few pieces throws when a
					// value piece is read.
					string text3 = array2[VD.A(52828)];
					switch (text3)
					{
						case "LastSelectedConfigFileName":
							this.LastSelectedConfigFileName = array2[VD.A(52880)];
							break;
						case "LastSelectedConfigFileID":
							// SI.A turns the stored text back into the config id.
							this.LastSelectedConfigFileId = SI.A(array2[VD.A(52884)]);
							break;
						case "SelectedGamePath":
							this.SelectedGamePath = array2[VD.A(52888)];
							break;
						case "SelectedComPath":
							this.SelectedComPath = array2[VD.A(52892)];
							break;
						case "SelectedModPath":
							this.SelectedModPath = array2[VD.A(52896)];
							break;
						case "SelectedShortcutPath":
							this.SelectedShortcutPath = array2[VD.A(52900)];
							break;
						// A value holding "°" replaces the list with its split pieces. Otherwise a
						// value longer than a fixed length is appended to the existing list, not
						// replacing it.
						case "CustomGameParameters":
						{
							bool flag3 = array2[VD.A(52904)].Contains("°");
							if (flag3)
							{
								char[] parameterSeparator = new char[VD.A(52912)];
								parameterSeparator[VD.A(52916)] = (char)VD.A(52920);
								this.CustomGameParameters = array2[VD.A(52908)].Split(parameterSeparator).ToList<string>();
							}
							else
							{
								bool flag4 = array2[VD.A(52924)].Length > VD.A(52928);
								if (flag4)
								{
									this.CustomGameParameters.Add(array2[VD.A(52932)]);
								}
							}
							break;
						}
						case "WindowSize4Configs":
						{
							char[] sizeSeparator = new char[VD.A(52940)];
							sizeSeparator[VD.A(52944)] = (char)VD.A(52948);
							string[] array3 = array2[VD.A(52936)].Split(sizeSeparator);
							// Both numbers are written into the existing configWindowSize array,
							// so a value that splits into too few pieces throws.
							this.configWindowSize[VD.A(52952)] = SI.A(array3[VD.A(52956)]);
							this.configWindowSize[VD.A(52960)] = SI.A(array3[VD.A(52964)]);
							break;
						}
						case "LastSelectedCustomGameParameterIndex":
							this.LastSelectedCustomGameParameterIndex = SI.A(array2[VD.A(52968)]);
							break;
					}
				}
			}
			return VD.A(52976) != 0;
		}

		private string content;

		private string lastSelectedConfigFileName;

		private string selectedGamePath;

		private string selectedComPath;

		private string selectedModPath;

		private string selectedShortcutPath;

		private string selectedEntry;

		private List<string> customGameParameters;

		private int[] configWindowSize;

		private int lastSelectedConfigFileId;

		private SyncManager program;

		private int lastSelectedCustomGameParameterIndex;

		/// <summary>
		/// Load must stay last. It appends to customGameParameters and writes into
		/// configWindowSize, so both must already exist.
		/// </summary>
		internal UserProfile(SyncManager program, string name, string file) : base(name, file)
		{
			this.program = program;
			this.lastSelectedConfigFileName = string.Empty;
			this.selectedGamePath = string.Empty;
			this.selectedComPath = string.Empty;
			this.selectedModPath = string.Empty;
			this.selectedShortcutPath = string.Empty;
			this.customGameParameters = new List<string>();
			this.selectedEntry = string.Empty;
			int[] size = new int[VD.A(52980)];
			size[VD.A(52984)] = VD.A(52988);
			size[VD.A(52992)] = VD.A(52996);
			this.configWindowSize = size;
			this.lastSelectedConfigFileId = VD.A(53000);
			this.LastSelectedCustomGameParameterIndex = VD.A(53004);
			this.Load();
		}
	}
}
