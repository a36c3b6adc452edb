/*
 * Lets the user pick the identity name that is written into the game's ACE client-side config
 * file. On load it gathers profile names from folders under the roaming application data folder
 * and from files under the common application data folder. It decodes them through the owner's
 * escape table and fills the combo box with unique entries. It also clears the read-only flag on
 * the files in userconfig\ace. The OK button replaces the value on every ACE_IDENTITY line of
 * ace_clientside_config.hpp with the typed name, or with the selected profile when the text box is
 * empty. Most methods catch their own exceptions and show them in a message box instead of passing
 * them on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace A
{
	public partial class AceProfileDialog : MetroForm
	{
		/// <summary>
		/// Supplies Texts, CurrentConfig, GameDirectory, FitText and the escape table; it is set
		/// once in the constructor.
		/// </summary>
		private SyncManager owner;
		/// <summary>
		/// Decoded names from both search locations, in the order they were found and possibly with
		/// duplicates; PC_Load filters them into the combo box.
		/// </summary>
		private List<string> profiles;
		/// <summary>
		/// Read by DecodeProfileName as (decoded, encoded) pairs, so its length must be even; with
		/// an odd length the last i + 1 index would be out of range.
		/// </summary>
		private string[] nameEscapes;
		private IContainer components;
		private TextBox nameTextBox;
		private MetroStyleManager styleManager;
		private MetroStyleExtender styleExtender;
		private MetroButton okButton;
		private MetroButton infoButton;
		private MetroLabel nameLabel;
		private MetroLabel titleLabel;
		private MetroComboBox profileComboBox;

		internal AceProfileDialog(SyncManager owner)
		{
			this.owner = owner;
			this.profiles = new List<string>();
			this.InitializeComponent();
		}

		/// <summary>
		/// Sets the window, label and button texts from fixed Texts indices and fills the title's
		/// format placeholder with the current game name, then fits the layout. If any lookup or
		/// layout step throws, it shows the error and returns false; PC_Load ignores the result.
		/// </summary>
		private bool ApplyLanguage()
		{
			bool result;
			try
			{
				this.Text = this.owner.Texts[12];
				this.nameLabel.Text = this.owner.Texts[12] + ":";
				this.infoButton.Text = this.owner.Texts[13];
				this.titleLabel.Text = string.Format(this.owner.Texts[14], this.owner.CurrentConfig.GameName);
				this.AdjustLayout();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#1:\n" + ex.Message);
				result = false;
			}
			return result;
		}

		private void infoButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Texts[65] is a format string whose placeholder receives the current config's
				// ComName.
				MessageBox.Show(string.Format(this.owner.Texts[65], this.owner.CurrentConfig.ComName));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#2:\n" + ex.Message);
			}
		}

		/// <summary>
		/// Writes the chosen identity into ace_clientside_config.hpp and then closes the dialog. If
		/// reading or writing throws, the message is shown and the dialog stays open.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				string text = string.Empty;
				// The file is read before the existence check below, so it must already exist; a
				// missing file throws here and nothing is written.
				string text2 = File.ReadAllText(this.owner.GameDirectory + "\\userconfig\\ace\\ace_clientside_config.hpp");
				// A typed name takes precedence over the combo selection; with neither, the
				// identity is set to an empty name.
				if (this.nameTextBox.Text.Length > 0)
				{
					text = this.nameTextBox.Text;
				}
				else
				{
					try
					{
						if (this.profileComboBox.SelectedItem != null)
						{
							text = this.profileComboBox.SelectedItem.ToString();
						}
						else
						{
							text = string.Empty;
						}
					}
					catch
					{
						text = string.Empty;
					}
				}
				// Each occurrence of "ACE_IDENTITY " has the rest of its line replaced, so
				// "ACE_IDENTITY oldName" becomes "ACE_IDENTITY Bob" when Bob is chosen. The
				// evaluator's string is used literally, so a "$" in the name is not read as a
				// group reference. Text without a match is written back unchanged.
				string newValue = Regex.Replace(text2, "ACE_IDENTITY [^\r\n]*", match => "ACE_IDENTITY " + text);
				// Deleting first means the append-mode writer below starts a new file instead of
				// adding to the old content; the read-only flag cleared in PC_Load lets
				// File.Delete succeed.
				if (File.Exists(this.owner.GameDirectory + "\\userconfig\\ace\\ace_clientside_config.hpp"))
				{
					File.Delete(this.owner.GameDirectory + "\\userconfig\\ace\\ace_clientside_config.hpp");
				}
				// Encoding.UTF8 makes the writer put a byte-order mark at the start of the new
				// file.
				Encoding utf = Encoding.UTF8;
				StreamWriter streamWriter = new StreamWriter(this.owner.GameDirectory + "\\userconfig\\ace\\ace_clientside_config.hpp", true, utf);
				streamWriter.Write(newValue);
				streamWriter.Close();
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#3:\n" + ex.Message);
			}
		}

		private void PC_Load(object sender, EventArgs e)
		{
			try
			{
				// Must run before the DecodeProfileName calls below; while nameEscapes is null,
				// decoding throws, shows a message and returns the name unchanged.
				this.nameEscapes = this.GetNameEscapes();
				// Each subfolder of every roaming-data folder matching "ArmA*Other Profiles"
				// counts as one profile; the last segment of its path is the encoded name.
				string[] value = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ArmA*Other Profiles", SearchOption.TopDirectoryOnly);
				if (value.Length != 0)
				{
					for (int i = 0; i < value.Length; i++)
					{
						string[] array = Directory.GetDirectories(value[i], "*", SearchOption.TopDirectoryOnly);
						if (array.Length != 0)
						{
							for (int j = 0; j < array.Length; j++)
							{
								this.profiles.Add(this.DecodeProfileName(array[j].Split(new char[]
								{
									'\\'
								}).Last<string>()));
							}
						}
					}
				}
				// Here profiles are files whose names end in "Profile", and only the stem without
				// the extension is kept, so "name.xProfile" yields "name".
				value = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ArmA*", SearchOption.TopDirectoryOnly);
				for (int k = 0; k < value.Length; k++)
				{
					string[] array2 = Directory.GetFiles(value[k], "*Profile", SearchOption.TopDirectoryOnly);
					if (array2.Length != 0)
					{
						for (int l = 0; l < array2.Length; l++)
						{
							this.profiles.Add(this.DecodeProfileName(Path.GetFileNameWithoutExtension(array2[l])));
						}
					}
				}
				// Called here so that the layout calls it queues run after Load has finished.
				this.ApplyLanguage();
				Point location = default(Point);
				// Centres the OK button with integer halves: a 400-pixel form and a 100-pixel
				// button give X = 200 - 50 = 150, and Y is kept.
				location.X = base.Width / 2 - this.okButton.Width / 2;
				location.Y = this.okButton.Location.Y;
				this.okButton.Location = location;
				int index = 0;
				// Adds each name once, keeping the first occurrence, and skips any name containing
				// ".vars"; a file "name.vars.xProfile" yields the stem "name.vars" and is left
				// out.
				while (index < this.profiles.Count)
				{
					if (!this.profileComboBox.Items.Contains(this.profiles[index]))
					{
						if (!this.profiles[index].Contains(".vars"))
						{
							this.profileComboBox.Items.Add(this.profiles[index]);
						}
					}
					index++;
				}
				// With no profiles found, only a typed name can be chosen.
				if (this.profileComboBox.Items.Count == 0)
				{
					this.profileComboBox.Enabled = false;
				}
				// Masks out only ReadOnly, keeping every other attribute, so okButton_Click can
				// delete and rewrite the config.
				if (Directory.Exists(this.owner.GameDirectory + "\\userconfig\\ace"))
				{
					string[] array3 = Directory.GetFiles(this.owner.GameDirectory + "\\userconfig\\ace", "*.*", SearchOption.TopDirectoryOnly);
					for (int m = 0; m < array3.Length; m++)
					{
						FileInfo fileInfo = new FileInfo(array3[m]);
						File.SetAttributes(array3[m], fileInfo.Attributes & ~FileAttributes.ReadOnly);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#4:\n" + ex.Message);
			}
		}

		/// <summary>
		/// Computes the fitted texts now and queues the setters with BeginInvoke, so they run on
		/// the UI thread after the current handler returns. The label text is fitted to the space
		/// from the label's left edge to the info button, and the button text to the button's own
		/// width.
		/// </summary>
		private bool AdjustLayout()
		{
			bool result;
			try
			{
				this.nameLabel.BeginInvoke(new Action<string>(this.SetProfileLabelText), new object[]
				{
					this.owner.FitText(this.nameLabel, null, this.infoButton.Location.X - this.nameLabel.Location.X, false)
				});
				this.infoButton.BeginInvoke(new Action<string>(this.SetInfoButtonText), new object[]
				{
					this.owner.FitText(null, this.infoButton, this.infoButton.Size.Width, true)
				});
				// The title fits when it is no wider than the combo box and when its height minus
				// the integer half, which is the rounded-up half, fits between the title top and
				// the combo top. For example, a 21-pixel title needs 21 - 10 = 11 pixels;
				// otherwise a small font is queued.
				bool fits = this.titleLabel.Size.Width <= this.profileComboBox.Size.Width
					&& this.titleLabel.Size.Height - this.titleLabel.Size.Height / 2 <= this.profileComboBox.Location.Y - this.titleLabel.Location.Y;
				if (!fits)
				{
					this.titleLabel.BeginInvoke(new Action<MetroLabelSize>(this.SetHintFontSize), new object[]
					{
						MetroLabelSize.Small
					});
				}
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#5:\n" + ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Applies the pairs in order, using each encoded half as a regex pattern and its decoded
		/// half as the replacement. On an exception it shows the message and returns the name
		/// decoded so far.
		/// </summary>
		private string DecodeProfileName(string name)
		{
			try
			{
				for (int i = 0; i < this.nameEscapes.Length; i += 2)
				{
					name = Regex.Replace(name, this.nameEscapes[i + 1], this.nameEscapes[i], RegexOptions.None);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Class#3 Method#6:\n" + ex.Message);
			}
			return name;
		}

		private void PC_Resize(object sender, EventArgs e)
		{
			// Invalidate(true) repaints the child controls as well as the form.
			this.Invalidate(true);
		}

		private void PC_Shown(object sender, EventArgs e)
		{
			// Once the form is first shown, it no longer stays above other windows.
			this.TopMost = false;
		}

		// Pairs (decoded, encoded) of the escapes used in ArmA profile folder names: SyncManager's table, "%" last.
		private string[] GetNameEscapes()
		{
			return this.owner.urlEscapesPercentLast;
		}
	}
}
