using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace A
{
    public class GameStartDialog : MetroForm
    {
        private SyncManager _mainstuff;
        public bool UserSelectedArmADir;
        public bool ArmAModUsed;
        public bool CustomTextUsed;
        public bool isvalid;
        private IContainer components = null;
        private MetroStyleExtender metroStyleExtender;
        private MetroStyleManager metroStyleManager;
        private Label CustomParameterLabel;
        private MetroButton OKButton;
        private TextBox CustomParametersTextbox;
        private MetroLabel MetroLabelArmADir;
        private TextBox ShortcutPathTextBox;
        private MetroCheckBox CustomParametersCheckBox;
        private MetroButton ShortcutSearchPathButton;
        private Label QuestionLabel2;
        private MetroCheckBox ArmAModCheckBox;
        private MetroButton ArmAModSearchButton;
        private TextBox ArmAModPathTextBox;
        private MetroComboBox CustomParameterComboBox;
        private MetroButton CustomParameterAddButton;
        private MetroButton CustomParameterRemoveButton;

        internal GameStartDialog(SyncManager refmain)
        {
            _mainstuff = refmain;
            CustomTextUsed = false;
            InitializeComponent();
        }
        private void QuestionsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!UserSelectedArmADir)
                {
                    OKButton.Enabled = true;
                }
                int locationy = 15;

                Text = _mainstuff.Texts[99];

                if (UserSelectedArmADir == true)
                {
                    MetroLabelArmADir.Text = _mainstuff.Texts[48];
                    if (_mainstuff.UserProfile.SelectedShortcutPath.Length > 2)
                    {
                        try
                        {
                            File.WriteAllText(_mainstuff.UserProfile.SelectedShortcutPath + "\\JustSyncArmATest.txt", string.Empty);
                            File.Delete(_mainstuff.UserProfile.SelectedShortcutPath + "\\JustSyncArmATest.txt");
                            ShortcutPathTextBox.Text = _mainstuff.UserProfile.SelectedShortcutPath;
                            OKButton.Enabled = true;
                        }
                        catch { }
                    }
                    ShortcutSearchPathButton.Text = _mainstuff.Texts[2];
                    locationy += ShortcutSearchPathButton.Location.Y;
                }
                else
                {
                    MetroLabelArmADir.Visible = false;
                    ShortcutPathTextBox.Visible = false;
                    ShortcutSearchPathButton.Visible = false;
                    CustomParametersCheckBox.Location = ArmAModCheckBox.Location;
                    ArmAModCheckBox.Location = new System.Drawing.Point(ArmAModCheckBox.Location.X, MetroLabelArmADir.Location.Y);
                }
                if (ArmAModUsed == true)
                {
                    ArmAModCheckBox.Text = _mainstuff.Texts[68];

                    QuestionLabel2.Text = _mainstuff.Texts[58];
                    QuestionLabel2.Font = MetroFonts.Label(MetroLabelSize.Medium, MetroLabelWeight.Light);
                    QuestionLabel2.Location = new System.Drawing.Point(QuestionLabel2.Location.X, (ArmAModCheckBox.Location.Y + ArmAModCheckBox.Height + 5));

                    ArmAModPathTextBox.Location = new System.Drawing.Point(ArmAModPathTextBox.Location.X, (QuestionLabel2.Location.Y + QuestionLabel2.Height + 3));

                    ArmAModSearchButton.Text = _mainstuff.Texts[2];
                    ArmAModSearchButton.Location = new System.Drawing.Point(ArmAModSearchButton.Location.X, ArmAModPathTextBox.Location.Y);

                    CustomParametersCheckBox.Location = new System.Drawing.Point(CustomParametersCheckBox.Location.X, (ArmAModPathTextBox.Location.Y + ArmAModPathTextBox.Height + 10));
                    locationy = ArmAModSearchButton.Location.Y;

                    if (_mainstuff.UserProfile.SelectedModPath.Length > 4)
                    {
                        bool ArmAModvalid = true;
                        for (int i = 0; i < _mainstuff.CurrentConfig.SecondaryEntries.Length; i++)
                        {
                            if (File.Exists(_mainstuff.UserProfile.SelectedModPath + "\\" + _mainstuff.CurrentConfig.SecondaryEntries[i]))
                            {
                                ArmAModvalid = true;
                            }
                            else
                            {
                                ArmAModvalid = false;
                                ArmAModUsed = false;
                                _mainstuff.UserProfile.SelectedModPath = string.Empty;
                                break;
                            }
                        }
                        if (ArmAModvalid)
                        {
                            ArmAModPathTextBox.Text = _mainstuff.UserProfile.SelectedModPath;
                            ArmAModCheckBox.Checked = true;
                        }
                    }
                    else
                    {
                        ArmAModUsed = false;
                    }
                    if (!ArmAModUsed)
                    {
                        string text = _mainstuff.RegLocationRecursive("SOFTWARE\\Wow6432Node\\Bohemia Interactive Studio", "MAIN", _mainstuff.CurrentConfig.SecondaryEntries, true, true);
                        if (text == string.Empty || text == _mainstuff.notfoundText)
                        {
                            text = _mainstuff.RegLocationRecursive("SOFTWARE\\Wow6432Node\\Bohemia Interactive", "MAIN", _mainstuff.CurrentConfig.SecondaryEntries, true, false);
                        }
                        if (text == string.Empty || text == _mainstuff.notfoundText)
                        {
                            text = _mainstuff.RegLocationRecursive("SOFTWARE\\Bohemia Interactive Studio", "MAIN", _mainstuff.CurrentConfig.SecondaryEntries, false, true);
                        }
                        if (text == string.Empty || text == _mainstuff.notfoundText)
                        {
                            text = _mainstuff.RegLocationRecursive("SOFTWARE\\Bohemia Interactive", "MAIN", _mainstuff.CurrentConfig.SecondaryEntries, false, false);
                        }
                        if (text != string.Empty && text != _mainstuff.notfoundText)
                        {
                            ArmAModPathTextBox.Text = text;
                            _mainstuff.UserProfile.SelectedModPath = text;
                        }
                    }
                }
                else
                {
                    ArmAModCheckBox.Visible = false;
                    QuestionLabel2.Visible = false;
                    ArmAModPathTextBox.Visible = false;
                    ArmAModSearchButton.Visible = false;
                    CustomParametersCheckBox.Location = ArmAModCheckBox.Location;
                }
                if (_mainstuff.CurrentConfig.AllowCustomParameters == true)
                {
                    if (_mainstuff.UserProfile.CustomGameParameters.Count > 0)
                    {
                        CustomParameterComboBox.Items.AddRange(_mainstuff.UserProfile.CustomGameParameters.ToArray());
                        if (_mainstuff.UserProfile.LastSelectedCustomGameParameterIndex >= _mainstuff.UserProfile.CustomGameParameters.Count)
                        {
                            _mainstuff.UserProfile.LastSelectedCustomGameParameterIndex = 0;
                        }
                        CustomParametersTextbox.Text = _mainstuff.UserProfile.CustomGameParameters[_mainstuff.UserProfile.LastSelectedCustomGameParameterIndex];
                        CustomParameterComboBox.SelectedItem = CustomParametersTextbox.Text;
                        CustomParametersCheckBox.Checked = true;
                    }
                    CustomParametersCheckBox.Text = _mainstuff.Texts[100];

                    CustomParameterLabel.Text = _mainstuff.Texts[101];
                    CustomParameterLabel.Font = MetroFonts.Label(MetroLabelSize.Medium, MetroLabelWeight.Light);
                    CustomParameterLabel.Location = new System.Drawing.Point(CustomParameterLabel.Location.X, (CustomParametersCheckBox.Location.Y + CustomParametersCheckBox.Height + 5));

                    CustomParameterComboBox.Location = new System.Drawing.Point(CustomParameterComboBox.Location.X, (CustomParameterLabel.Location.Y + CustomParameterLabel.Height + 3));


                    CustomParameterRemoveButton.Location = new System.Drawing.Point((CustomParameterComboBox.Location.X + CustomParameterComboBox.Width + 6), CustomParameterComboBox.Location.Y);

                    CustomParametersTextbox.Location = new System.Drawing.Point(CustomParametersTextbox.Location.X, (CustomParameterComboBox.Location.Y + CustomParameterComboBox.Height + 6));
                    CustomParameterAddButton.Location = new System.Drawing.Point((CustomParametersTextbox.Location.X + CustomParametersTextbox.Width + 6), CustomParametersTextbox.Location.Y);
                    locationy = CustomParametersTextbox.Location.Y;
                    if (CustomParameterComboBox.Items.Count == 0)
                    {
                        CustomParameterRemoveButton.Enabled = false;
                    }
                }
                else
                {
                    CustomParametersCheckBox.Visible = false;
                    CustomParameterLabel.Visible = false;
                    CustomParametersTextbox.Visible = false;
                    CustomParameterComboBox.Visible = false;
                    CustomParameterAddButton.Visible = false;
                    CustomParameterRemoveButton.Visible = false;
                }
                Size = new System.Drawing.Size(Width, locationy + 60);
                OKButton.Location = new System.Drawing.Point(OKButton.Location.X, (Height - OKButton.Height - 20));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#1:\n" + ex.ToString());
                throw;
            }
        }
        private void CustomParametersTextbox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (CustomParametersTextbox.Text.Contains("|"))
                {
                    CustomParametersTextbox.Text = CustomParametersTextbox.Text.Replace("|", string.Empty);
                }
                if (CustomParametersTextbox.Text.Contains("°"))
                {
                    CustomParametersTextbox.Text = CustomParametersTextbox.Text.Replace("°", string.Empty);
                }
                if (CustomParametersTextbox.Text.Contains("~"))
                {
                    CustomParametersTextbox.Text = CustomParametersTextbox.Text.Replace("~", string.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#2:\n" + ex.ToString());
                throw;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                _mainstuff.UserProfile.SelectedEntry = CustomParametersTextbox.Text;
                if (_mainstuff.UserProfile.SelectedEntry.StartsWith(" "))
                {
                    _mainstuff.UserProfile.SelectedEntry = _mainstuff.UserProfile.SelectedEntry.Remove(0, 1);
                }
                if (_mainstuff.UserProfile.SelectedEntry.EndsWith(" "))
                {
                    _mainstuff.UserProfile.SelectedEntry = _mainstuff.UserProfile.SelectedEntry.Remove(_mainstuff.UserProfile.SelectedEntry.Length - 1, 1);
                }
                isvalid = true;
                if (ArmAModCheckBox.Checked)
                {
                    if (ArmAModPathTextBox.TextLength > 1)
                    {
                        _mainstuff.UserProfile.SelectedModPath = ArmAModPathTextBox.Text;
                    }
                }
                if (UserSelectedArmADir)
                {
                    if (ShortcutPathTextBox.TextLength == 0)
                    {
                        isvalid = false;
                    }
                }
                _mainstuff.UserProfile.Save();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#3:\n" + ex.ToString());
                throw;
            }
        }

        private void CustomParametersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (CustomParametersCheckBox.Checked)
                {
                    CustomTextUsed = true;
                    CustomParameterLabel.Enabled = true;
                    CustomParametersTextbox.Enabled = true;
                    CustomParameterAddButton.Enabled = true;
                    if (CustomParameterComboBox.Items.Count > 0)
                    {
                        CustomParameterRemoveButton.Enabled = true;
                        CustomParameterComboBox.Enabled = true;
                    }
                }
                else
                {
                    CustomTextUsed = false;
                    CustomParameterLabel.Enabled = false;
                    CustomParametersTextbox.Enabled = false;
                    CustomParameterAddButton.Enabled = false;
                    CustomParameterComboBox.Enabled = false;
                    CustomParameterRemoveButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#4:\n" + ex.ToString());
                throw;
            }
        }
        private void ArmAModCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (ArmAModCheckBox.Checked == true)
                {
                    ArmAModUsed = true;
                    QuestionLabel2.Enabled = true;
                    ArmAModPathTextBox.Enabled = true;
                    ArmAModSearchButton.Enabled = true;
                }
                else
                {
                    ArmAModUsed = false;
                    QuestionLabel2.Enabled = false;
                    ArmAModPathTextBox.Enabled = false;
                    ArmAModSearchButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#5:\n" + ex.ToString());
                throw;
            }
        }

        private void ShortcutSearchPathButton_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = _mainstuff.Texts[48];
                if (_mainstuff.UserProfile.SelectedShortcutPath != string.Empty && Directory.Exists(_mainstuff.UserProfile.SelectedShortcutPath))
                {
                    folderBrowserDialog.SelectedPath = _mainstuff.UserProfile.SelectedShortcutPath;
                }
                else
                {
                    folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    try
                    {
                        File.WriteAllText(folderBrowserDialog.SelectedPath + "\\JustSyncArmATest.txt", string.Empty);
                        File.Delete(folderBrowserDialog.SelectedPath + "\\JustSyncArmATest.txt");
                        ShortcutPathTextBox.Text = folderBrowserDialog.SelectedPath;
                        _mainstuff.UserProfile.SelectedShortcutPath = folderBrowserDialog.SelectedPath;
                        OKButton.Enabled = true;
                    }
                    catch
                    {
                        MetroMessageBox.Show(this, _mainstuff.Texts[25], _mainstuff.Texts[61]);
                    }
                }
                folderBrowserDialog.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#6:\n" + ex.ToString());
                throw;
            }
        }
        private void ArmAModSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = string.Empty;
                if (_mainstuff.UserProfile.SelectedModPath != string.Empty && Directory.Exists(_mainstuff.UserProfile.SelectedModPath))
                {
                    folderBrowserDialog.SelectedPath = _mainstuff.UserProfile.SelectedModPath;
                }
                else
                {
                    folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    bool ArmAModvalid = true;
                    if (_mainstuff.notfoundText != folderBrowserDialog.SelectedPath)
                    {
                        for (int i = 0; i < _mainstuff.CurrentConfig.SecondaryEntries.Length; i++)
                        {
                            if (File.Exists(folderBrowserDialog.SelectedPath + "\\" + _mainstuff.CurrentConfig.SecondaryEntries[i]))
                            {
                                ArmAModvalid = true;
                            }
                            else
                            {
                                ArmAModvalid = false;
                                MetroMessageBox.Show(this, string.Format(_mainstuff.Texts[62], _mainstuff.CurrentConfig.SecondaryEntries[i]), _mainstuff.Texts[61]);
                                i = _mainstuff.CurrentConfig.SecondaryEntries.Length;
                            }
                        }
                        if (ArmAModvalid)
                        {
                            ArmAModPathTextBox.Text = folderBrowserDialog.SelectedPath;
                            _mainstuff.UserProfile.SelectedModPath = folderBrowserDialog.SelectedPath;
                        }
                    }
                    else
                    {
                        MetroMessageBox.Show(this, string.Format(_mainstuff.Texts[62], _mainstuff.CurrentConfig.SecondaryEntries[0]), _mainstuff.Texts[61]);
                    }
                }
                folderBrowserDialog.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Class#8 Method#7:\n" + ex.ToString());
                throw;
            }
        }
        private void Form8_Shown(object sender, EventArgs e)
        {
            TopMost = true;
        }
        private void CustomParameterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono raises SelectedIndexChanged (index -1) when the selected set is removed (CustomParameterRemoveButton_Click)
            if (CustomParameterComboBox.SelectedItem == null) return;
            CustomParametersTextbox.Text = CustomParameterComboBox.SelectedItem.ToString();
            _mainstuff.UserProfile.LastSelectedCustomGameParameterIndex = CustomParameterComboBox.SelectedIndex;
        }
        private void CustomParameterAddButton_Click(object sender, EventArgs e)
        {
            if (CustomParametersTextbox.Text.StartsWith(" "))
            {
                CustomParametersTextbox.Text = CustomParametersTextbox.Text.Remove(0, 1);
            }
            if (CustomParametersTextbox.Text.EndsWith(" "))
            {
                CustomParametersTextbox.Text = CustomParametersTextbox.Text.Remove(CustomParametersTextbox.Text.Length - 1, 1);
            }
            if (CustomParametersTextbox.Text != string.Empty)
            {
                if (!CustomParameterRemoveButton.Enabled)
                {
                    CustomParameterRemoveButton.Enabled = true;
                    CustomParameterComboBox.Enabled = true;
                }
                CustomParameterComboBox.Items.Add(CustomParametersTextbox.Text);
                CustomParameterComboBox.SelectedItem = CustomParametersTextbox.Text;
                _mainstuff.UserProfile.CustomGameParameters.Add(CustomParametersTextbox.Text);
            }
        }

        private void CustomParameterRemoveButton_Click(object sender, EventArgs e)
        {
            _mainstuff.UserProfile.CustomGameParameters.Remove(CustomParameterComboBox.SelectedItem.ToString());
            CustomParameterComboBox.Items.Remove(CustomParameterComboBox.SelectedItem);
            if (CustomParameterComboBox.Items.Count == 0)
            {
                CustomParameterRemoveButton.Enabled = false;
                CustomParameterComboBox.Enabled = false;
                return;
            }
            CustomParameterComboBox.SelectedItem = CustomParameterComboBox.Items[CustomParameterComboBox.Items.Count - 1];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GameStartDialog));
            metroStyleExtender = new MetroStyleExtender(components);
            metroStyleManager = new MetroStyleManager(components);
            CustomParameterLabel = new Label();
            OKButton = new MetroButton();
            CustomParametersTextbox = new TextBox();
            MetroLabelArmADir = new MetroLabel();
            ShortcutPathTextBox = new TextBox();
            CustomParametersCheckBox = new MetroCheckBox();
            ShortcutSearchPathButton = new MetroButton();
            QuestionLabel2 = new Label();
            ArmAModCheckBox = new MetroCheckBox();
            ArmAModSearchButton = new MetroButton();
            ArmAModPathTextBox = new TextBox();
            CustomParameterComboBox = new MetroComboBox();
            CustomParameterAddButton = new MetroButton();
            CustomParameterRemoveButton = new MetroButton();
            ((ISupportInitialize)metroStyleManager).BeginInit();
            SuspendLayout();
            // 
            // metroStyleExtender
            // 
            metroStyleExtender.Theme = MetroThemeStyle.Light;
            // 
            // metroStyleManager
            // 
            metroStyleManager.Owner = null;
            metroStyleManager.Style = MetroColorStyle.Blue;
            // 
            // CustomParameterLabel
            // 
            CustomParameterLabel.AutoSize = true;
            CustomParameterLabel.Enabled = false;
            CustomParameterLabel.Location = new System.Drawing.Point(23, 220);
            CustomParameterLabel.MaximumSize = new System.Drawing.Size(454, 0);
            CustomParameterLabel.MinimumSize = new System.Drawing.Size(454, 0);
            CustomParameterLabel.Name = "QuestionLabel3";
            CustomParameterLabel.Size = new System.Drawing.Size(454, 26);
            CustomParameterLabel.TabIndex = 0;
            CustomParameterLabel.Text = "(Die Angabe muss nicht mit einem Leerzeichen anfangen oder enden. Folgende Zeichen werden nicht unterstützt: | ~ ) (Beispiel: -cpuCount=8 -exThreads=7)";
            // 
            // OKButton
            // 
            OKButton.Enabled = false;
            OKButton.Location = new System.Drawing.Point(402, 320);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 1;
            OKButton.Text = "OK";
            OKButton.UseSelectable = true;
            OKButton.Click += new EventHandler(OKButton_Click);
            // 
            // CustomParametersTextbox
            // 
            CustomParametersTextbox.BackColor = SystemColors.Window;
            CustomParametersTextbox.Enabled = false;
            CustomParametersTextbox.Location = new System.Drawing.Point(23, 280);
            CustomParametersTextbox.Name = "CustomParameterTextBox";
            CustomParametersTextbox.Size = new System.Drawing.Size(420, 20);
            CustomParametersTextbox.TabIndex = 2;
            CustomParametersTextbox.TextChanged += new EventHandler(CustomParametersTextbox_TextChanged);
            // 
            // MetroLabelArmADir
            // 
            MetroLabelArmADir.AutoSize = true;
            MetroLabelArmADir.Location = new System.Drawing.Point(23, 60);
            MetroLabelArmADir.Name = "QuestionLabel1";
            MetroLabelArmADir.Size = new System.Drawing.Size(186, 19);
            MetroLabelArmADir.TabIndex = 3;
            MetroLabelArmADir.Text = "Speicherort der Verknüpfung:";
            // 
            // ShortcutPathTextBox
            // 
            ShortcutPathTextBox.BackColor = SystemColors.Window;
            ShortcutPathTextBox.Location = new System.Drawing.Point(23, 82);
            ShortcutPathTextBox.Name = "ShortcutPathTextBox";
            ShortcutPathTextBox.ReadOnly = true;
            ShortcutPathTextBox.Size = new System.Drawing.Size(350, 20);
            ShortcutPathTextBox.TabIndex = 4;
            // 
            // CustomParametersCheckBox
            // 
            CustomParametersCheckBox.AutoSize = true;
            CustomParametersCheckBox.Location = new System.Drawing.Point(23, 200);
            CustomParametersCheckBox.Name = "CustomParametersCheckBox";
            CustomParametersCheckBox.Size = new System.Drawing.Size(213, 15);
            CustomParametersCheckBox.TabIndex = 5;
            CustomParametersCheckBox.Text = "Eigene Spiel Parameter verwenden";
            CustomParametersCheckBox.UseSelectable = true;
            CustomParametersCheckBox.CheckedChanged += new EventHandler(CustomParametersCheckBox_CheckedChanged);
            // 
            // ShortcutSearchPathButton
            // 
            ShortcutSearchPathButton.Location = new System.Drawing.Point(379, 80);
            ShortcutSearchPathButton.Name = "ShortcutSearchPathButton";
            ShortcutSearchPathButton.Size = new System.Drawing.Size(98, 23);
            ShortcutSearchPathButton.TabIndex = 6;
            ShortcutSearchPathButton.Text = "Durchsuchen";
            ShortcutSearchPathButton.UseSelectable = true;
            ShortcutSearchPathButton.Click += new EventHandler(ShortcutSearchPathButton_Click);
            // 
            // QuestionLabel2
            // 
            QuestionLabel2.AutoSize = true;
            QuestionLabel2.Enabled = false;
            QuestionLabel2.Location = new System.Drawing.Point(23, 135);
            QuestionLabel2.MaximumSize = new System.Drawing.Size(454, 0);
            QuestionLabel2.MinimumSize = new System.Drawing.Size(454, 0);
            QuestionLabel2.Name = "QuestionLabel2";
            QuestionLabel2.Size = new System.Drawing.Size(454, 26);
            QuestionLabel2.TabIndex = 7;
            QuestionLabel2.Text = "Soll ein weiteres ArmA Spiel als Mod (Combined Operations) in der Verknüpfung integriert werden? (Wird für Steam benötigt)";
            // 
            // ArmAModCheckBox
            // 
            ArmAModCheckBox.AutoSize = true;
            ArmAModCheckBox.Location = new System.Drawing.Point(23, 115);
            ArmAModCheckBox.Name = "ArmAModCheckBox";
            ArmAModCheckBox.Size = new System.Drawing.Size(270, 15);
            ArmAModCheckBox.TabIndex = 8;
            ArmAModCheckBox.Text = "Zusätzlicher ArmA-Pfad als Mod integrieren";
            ArmAModCheckBox.UseSelectable = true;
            ArmAModCheckBox.CheckedChanged += new EventHandler(ArmAModCheckBox_CheckedChanged);
            // 
            // ArmAModSearchButton
            // 
            ArmAModSearchButton.Enabled = false;
            ArmAModSearchButton.Location = new System.Drawing.Point(379, 163);
            ArmAModSearchButton.Name = "ArmAModSearchButton";
            ArmAModSearchButton.Size = new System.Drawing.Size(98, 23);
            ArmAModSearchButton.TabIndex = 9;
            ArmAModSearchButton.Text = "Durchsuchen";
            ArmAModSearchButton.UseSelectable = true;
            ArmAModSearchButton.Click += new EventHandler(ArmAModSearchButton_Click);
            // 
            // ArmAModPathTextBox
            // 
            ArmAModPathTextBox.BackColor = SystemColors.Window;
            ArmAModPathTextBox.Enabled = false;
            ArmAModPathTextBox.Location = new System.Drawing.Point(23, 165);
            ArmAModPathTextBox.Name = "ArmAModPathTextBox";
            ArmAModPathTextBox.ReadOnly = true;
            ArmAModPathTextBox.Size = new System.Drawing.Size(350, 20);
            ArmAModPathTextBox.TabIndex = 10;
            // 
            // CustomParameterComboBox
            // 
            CustomParameterComboBox.Enabled = false;
            CustomParameterComboBox.FontSize = MetroComboBoxSize.Small;
            CustomParameterComboBox.FormattingEnabled = true;
            CustomParameterComboBox.IntegralHeight = false;
            CustomParameterComboBox.ItemHeight = 19;
            CustomParameterComboBox.Location = new System.Drawing.Point(23, 250);
            CustomParameterComboBox.MaxDropDownItems = 10;
            CustomParameterComboBox.Name = "CustomParameterComboBox";
            CustomParameterComboBox.Size = new System.Drawing.Size(420, 25);
            CustomParameterComboBox.TabIndex = 11;
            CustomParameterComboBox.Theme = MetroThemeStyle.Light;
            CustomParameterComboBox.UseSelectable = true;
            CustomParameterComboBox.SelectedIndexChanged += new EventHandler(CustomParameterComboBox_SelectedIndexChanged);
            // 
            // CustomParameterAddButton
            // 
            CustomParameterAddButton.Enabled = false;
            CustomParameterAddButton.FontSize = MetroButtonSize.Medium;
            CustomParameterAddButton.Location = new System.Drawing.Point(449, 278);
            CustomParameterAddButton.Name = "CustomParameterAddButton";
            CustomParameterAddButton.Size = new System.Drawing.Size(28, 23);
            CustomParameterAddButton.TabIndex = 12;
            CustomParameterAddButton.Text = "+";
            CustomParameterAddButton.Theme = MetroThemeStyle.Light;
            CustomParameterAddButton.UseSelectable = true;
            CustomParameterAddButton.Click += new EventHandler(CustomParameterAddButton_Click);
            // 
            // CustomParameterRemoveButton
            // 
            CustomParameterRemoveButton.Enabled = false;
            CustomParameterRemoveButton.FontSize = MetroButtonSize.Medium;
            CustomParameterRemoveButton.Location = new System.Drawing.Point(449, 250);
            CustomParameterRemoveButton.Name = "CustomParameterRemoveButton";
            CustomParameterRemoveButton.Size = new System.Drawing.Size(28, 23);
            CustomParameterRemoveButton.TabIndex = 13;
            CustomParameterRemoveButton.Text = "-";
            CustomParameterRemoveButton.Theme = MetroThemeStyle.Light;
            CustomParameterRemoveButton.UseSelectable = true;
            CustomParameterRemoveButton.Click += new EventHandler(CustomParameterRemoveButton_Click);
            // 
            // Form8
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 360);
            Controls.Add(CustomParameterRemoveButton);
            Controls.Add(CustomParameterAddButton);
            Controls.Add(CustomParameterComboBox);
            Controls.Add(ArmAModSearchButton);
            Controls.Add(ArmAModPathTextBox);
            Controls.Add(ArmAModCheckBox);
            Controls.Add(QuestionLabel2);
            Controls.Add(ShortcutSearchPathButton);
            Controls.Add(CustomParametersCheckBox);
            Controls.Add(ShortcutPathTextBox);
            Controls.Add(MetroLabelArmADir);
            Controls.Add(CustomParametersTextbox);
            Controls.Add(OKButton);
            Controls.Add(CustomParameterLabel);
            ControlBox = false;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "Form8";
            Padding = new Padding(20, 60, 20, 20);
            Resizable = false;
            Style = MetroColorStyle.Blue;
            Text = "Angabe eigener Spiel-Parameter";
            Load += new EventHandler(QuestionsForm_Load);
            Shown += new EventHandler(Form8_Shown);
            ((ISupportInitialize)metroStyleManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
