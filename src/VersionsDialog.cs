/*
 * Shows a dialog that lists each item in core.Items in four parallel label columns: name,
 * installed version, current version and computed size. The constructor sizes the arrays and
 * builds the controls, and Form_Load links the designer labels into the arrays. Form_Load then
 * fills the rows from core, reads any jsa_version.txt in the item's mod folders, and sizes the
 * window to the last row. LoadTexts then starts background tasks that fit every text through
 * core.FitText. The size button starts a worker thread that scans, computes per-item sizes and
 * keeps a running total. Every control change from a non-UI thread goes through Control.Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
namespace A
{
    public class VersionsDialog : MetroForm
    {
        private object lockObject;
        /// <summary>
        /// Source of everything shown here: Items, Texts, paths, the shared CalculatingSizes and
        /// AdditionalText progress fields, and the FitText helper.
        /// </summary>
        private SyncManager core;
        /// <summary>
        /// Row arrays used in parallel: slot i of addonLabels, installedVersionLabels,
        /// currentVersionLabels and sizeLabels together form the row for core.Items[i]. Every loop
        /// indexes all four arrays with the same value. Any item beyond their length throws an
        /// index error.
        /// </summary>
        private MetroLabel[] addonLabels;
        private MetroLabel[] installedVersionLabels;
        private MetroLabel[] currentVersionLabels;
        private MetroLabel[] sizeLabels;
        private IContainer components;
        private MetroStyleManager styleManager;
        private MetroStyleExtender styleExtender;
        private MetroButton updateSizeButton;
        private MetroLabel newVersionTitle;
        private MetroLabel oldVersionTitle;
        private MetroLabel label21;
        private MetroLabel label22;
        private MetroLabel label23;
        private MetroLabel label24;
        private MetroLabel label25;
        private MetroLabel label26;
        private MetroLabel label27;
        private MetroLabel label28;
        private MetroLabel label29;
        private MetroLabel label30;
        private MetroLabel label31;
        private MetroLabel label32;
        private MetroLabel label33;
        private MetroLabel label34;
        private MetroLabel label35;
        private MetroLabel label36;
        private MetroLabel label37;
        private MetroLabel label38;
        private MetroLabel label39;
        private MetroLabel label40;
        private MetroLabel label63;
        private MetroLabel label64;
        private MetroLabel label65;
        private MetroLabel label66;
        private MetroLabel label67;
        private MetroLabel label68;
        private MetroLabel label69;
        private MetroLabel label70;
        private MetroLabel label71;
        private MetroLabel label72;
        private MetroLabel label73;
        private MetroLabel label74;
        private MetroLabel label75;
        private MetroLabel label76;
        private MetroLabel label77;
        private MetroLabel label78;
        private MetroLabel label79;
        private MetroLabel label80;
        private MetroLabel label81;
        private MetroLabel label82;
        private MetroLabel label41;
        private MetroLabel label42;
        private MetroLabel label43;
        private MetroLabel label44;
        private MetroLabel label45;
        private MetroLabel label46;
        private MetroLabel label47;
        private MetroLabel label48;
        private MetroLabel label49;
        private MetroLabel label50;
        private MetroLabel label51;
        private MetroLabel label52;
        private MetroLabel label53;
        private MetroLabel label54;
        private MetroLabel label55;
        private MetroLabel label56;
        private MetroLabel label57;
        private MetroLabel label58;
        private MetroLabel label59;
        private MetroLabel label60;
        private MetroLabel label20;
        private MetroLabel label19;
        private MetroLabel label18;
        private MetroLabel label17;
        private MetroLabel label16;
        private MetroLabel label15;
        private MetroLabel label14;
        private MetroLabel label13;
        private MetroLabel label12;
        private MetroLabel label11;
        private MetroLabel label10;
        private MetroLabel label9;
        private MetroLabel label8;
        private MetroLabel label7;
        private MetroLabel label6;
        private MetroLabel label5;
        private MetroLabel label4;
        private MetroLabel label3;
        private MetroLabel label2;
        private MetroLabel label1;
        private MetroLabel label61;
        private MetroButton userconfigResetButton;
        private MetroLabel declarationLabel;
        /// <summary>
        /// The four row arrays are only allocated here. They stay empty until Form_Load assigns the
        /// designer labels into them, so nothing may index them before the Load event has run.
        /// </summary>
        internal VersionsDialog(SyncManager core)
        {
            this.core = core;
            this.lockObject = new object();
            this.addonLabels = new MetroLabel[VD.A(16012)];
            this.installedVersionLabels = new MetroLabel[VD.A(16016)];
            this.currentVersionLabels = new MetroLabel[VD.A(16020)];
            this.sizeLabels = new MetroLabel[VD.A(16024)];
            this.InitializeComponent();
        }
        /// <summary>
        /// Replaces the designer's texts with localized strings from core.Texts and then starts the
        /// fitting tasks. It is called last in Form_Load, so fitting sees the row texts already
        /// filled in.
        /// </summary>
        private void LoadTexts()
        {
            try
            {
                // The window title is the localized caption followed by two spaces, "v" and
                // core.AssemblyVersionText. With a caption "Versions" and version text "2.1", the
                // title becomes "Versions  v2.1".
                this.Text = this.core.Texts[VD.A(12300)] + "  v" + this.core.AssemblyVersionText;
                this.label61.Text = this.core.Texts[VD.A(12304)];
                this.oldVersionTitle.Text = this.core.Texts[VD.A(12308)];
                this.newVersionTitle.Text = this.core.Texts[VD.A(12312)];
                // The localized declaration text is a format string whose {0} placeholder receives
                // "=", so the key and its meaning are joined by an equals sign.
                this.declarationLabel.Text = string.Format(this.core.Texts[VD.A(12316)], "=");
                this.updateSizeButton.Text = this.core.Texts[VD.A(12320)];
                this.userconfigResetButton.Text = this.core.Texts[VD.A(12324)];
                // The fitting tasks are not awaited, so LoadTexts and Form_Load return at once.
                // This matters because each task calls Invoke, which needs the UI thread to be
                // free to run the setter. Waiting here on the UI thread would stall both sides.
                bool flag = this.StartTextFitting();
            }
            catch (Exception ex)
            {
                // Shows the exception text built by EH.A with a fixed class and method tag, then
                // rethrows. The caller, Form_Load, still sees the failure and shows its own
                // message before rethrowing again.
                DialogResult dialogResult = MessageBox.Show("Class#2 Method#1:\n" + EH.A(ex));
                throw;
            }
        }
        /// <summary>
        /// Load handler that links the labels into the row arrays, fills every row backed by an
        /// item, and then lays out the window height, the reset button and the declaration label
        /// from the last row.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            int num = 0;
            int num2 = 0;
            string text = null;
            try
            {
                // Each column is filled from its own block of designer fields. Addon names use
                // label1 upward, while the installed, current and size columns take their labels
                // in descending field order (label40, label60, label82 first). Swapping a label
                // here moves its text to a different row.
                this.addonLabels[VD.A(12328)] = this.label1;
                this.addonLabels[VD.A(12332)] = this.label2;
                this.addonLabels[VD.A(12336)] = this.label3;
                this.addonLabels[VD.A(12340)] = this.label4;
                this.addonLabels[VD.A(12344)] = this.label5;
                this.addonLabels[VD.A(12348)] = this.label6;
                this.addonLabels[VD.A(12352)] = this.label7;
                this.addonLabels[VD.A(12356)] = this.label8;
                this.addonLabels[VD.A(12360)] = this.label9;
                this.addonLabels[VD.A(12364)] = this.label10;
                this.addonLabels[VD.A(12368)] = this.label11;
                this.addonLabels[VD.A(12372)] = this.label12;
                this.addonLabels[VD.A(12376)] = this.label13;
                this.addonLabels[VD.A(12380)] = this.label14;
                this.addonLabels[VD.A(12384)] = this.label15;
                this.addonLabels[VD.A(12388)] = this.label16;
                this.addonLabels[VD.A(12392)] = this.label17;
                this.addonLabels[VD.A(12396)] = this.label18;
                this.addonLabels[VD.A(12400)] = this.label19;
                this.addonLabels[VD.A(12404)] = this.label20;
                this.installedVersionLabels[VD.A(12408)] = this.label40;
                this.installedVersionLabels[VD.A(12412)] = this.label39;
                this.installedVersionLabels[VD.A(12416)] = this.label38;
                this.installedVersionLabels[VD.A(12420)] = this.label37;
                this.installedVersionLabels[VD.A(12424)] = this.label36;
                this.installedVersionLabels[VD.A(12428)] = this.label35;
                this.installedVersionLabels[VD.A(12432)] = this.label34;
                this.installedVersionLabels[VD.A(12436)] = this.label33;
                this.installedVersionLabels[VD.A(12440)] = this.label32;
                this.installedVersionLabels[VD.A(12444)] = this.label31;
                this.installedVersionLabels[VD.A(12448)] = this.label30;
                this.installedVersionLabels[VD.A(12452)] = this.label29;
                this.installedVersionLabels[VD.A(12456)] = this.label28;
                this.installedVersionLabels[VD.A(12460)] = this.label27;
                this.installedVersionLabels[VD.A(12464)] = this.label26;
                this.installedVersionLabels[VD.A(12468)] = this.label25;
                this.installedVersionLabels[VD.A(12472)] = this.label24;
                this.installedVersionLabels[VD.A(12476)] = this.label23;
                this.installedVersionLabels[VD.A(12480)] = this.label22;
                this.installedVersionLabels[VD.A(12484)] = this.label21;
                this.currentVersionLabels[VD.A(12488)] = this.label60;
                this.currentVersionLabels[VD.A(12492)] = this.label59;
                this.currentVersionLabels[VD.A(12496)] = this.label58;
                this.currentVersionLabels[VD.A(12500)] = this.label57;
                this.currentVersionLabels[VD.A(12504)] = this.label56;
                this.currentVersionLabels[VD.A(12508)] = this.label55;
                this.currentVersionLabels[VD.A(12512)] = this.label54;
                this.currentVersionLabels[VD.A(12516)] = this.label53;
                this.currentVersionLabels[VD.A(12520)] = this.label52;
                this.currentVersionLabels[VD.A(12524)] = this.label51;
                this.currentVersionLabels[VD.A(12528)] = this.label50;
                this.currentVersionLabels[VD.A(12532)] = this.label49;
                this.currentVersionLabels[VD.A(12536)] = this.label48;
                this.currentVersionLabels[VD.A(12540)] = this.label47;
                this.currentVersionLabels[VD.A(12544)] = this.label46;
                this.currentVersionLabels[VD.A(12548)] = this.label45;
                this.currentVersionLabels[VD.A(12552)] = this.label44;
                this.currentVersionLabels[VD.A(12556)] = this.label43;
                this.currentVersionLabels[VD.A(12560)] = this.label42;
                this.currentVersionLabels[VD.A(12564)] = this.label41;
                this.sizeLabels[VD.A(12568)] = this.label82;
                this.sizeLabels[VD.A(12572)] = this.label81;
                this.sizeLabels[VD.A(12576)] = this.label80;
                this.sizeLabels[VD.A(12580)] = this.label79;
                this.sizeLabels[VD.A(12584)] = this.label78;
                this.sizeLabels[VD.A(12588)] = this.label77;
                this.sizeLabels[VD.A(12592)] = this.label76;
                this.sizeLabels[VD.A(12596)] = this.label75;
                this.sizeLabels[VD.A(12600)] = this.label74;
                this.sizeLabels[VD.A(12604)] = this.label73;
                this.sizeLabels[VD.A(12608)] = this.label72;
                this.sizeLabels[VD.A(12612)] = this.label71;
                this.sizeLabels[VD.A(12616)] = this.label70;
                this.sizeLabels[VD.A(12620)] = this.label69;
                this.sizeLabels[VD.A(12624)] = this.label68;
                this.sizeLabels[VD.A(12628)] = this.label67;
                this.sizeLabels[VD.A(12632)] = this.label66;
                this.sizeLabels[VD.A(12636)] = this.label65;
                this.sizeLabels[VD.A(12640)] = this.label64;
                this.sizeLabels[VD.A(12644)] = this.label63;
                // Rows are filled only up to core.Items.Count. Rows without an item keep the
                // designer's text and visibility.
                num = VD.A(12648);
                while (num < this.core.Items.Count)
                {
                    this.addonLabels[num].Text = this.core.Items[num].Name;
                    this.currentVersionLabels[num].Text = this.core.Items[num].Version;
                    // Default installed text from core.Texts. It stays when the item has no mod
                    // folders or none of them holds a jsa_version.txt.
                    this.installedVersionLabels[num].Text = this.core.Texts[VD.A(12652)];
                    if (this.core.Items[num].ModFolders.Count > VD.A(12656))
                    {
                        num2 = VD.A(12660);
                        while (num2 < this.core.Items[num].ModFolders.Count)
                        {
                            // Each mod folder path is the game directory, a backslash and the name
                            // from GetModName(). The version file is looked for directly inside
                            // that folder.
                            text = this.core.GameDirectory + "\\" + this.core.Items[num].ModFolders[num2].GetModName();
                            if (File.Exists(text + "\\jsa_version.txt"))
                            {
                                try
                                {
                                    // The whole file content becomes the label text, untrimmed. If
                                    // several mod folders of one item have the file, the last
                                    // folder read wins. A read error leaves the earlier value in
                                    // place because the catch below is empty.
                                    this.installedVersionLabels[num].Text = File.ReadAllText(text + "\\jsa_version.txt");
                                }
                                catch
                                {
                                }
                            }
                            num2 += VD.A(12664);
                        }
                    }
                    // Visibility is set again only for rows that have an item, so the designer's
                    // setting decides for all other rows.
                    this.addonLabels[num].Visible = VD.A(12668) != 0;
                    this.installedVersionLabels[num].Visible = VD.A(12672) != 0;
                    this.currentVersionLabels[num].Visible = VD.A(12676) != 0;
                    this.sizeLabels[num].Visible = VD.A(12680) != 0;
                    // The X position of each size label is derived from the update-size button's X
                    // and width and the label's own width, keeping the label's Y.
                    // CalculateUpdateSizes applies the same formula every time a size text changes
                    // its width.
                    this.sizeLabels[num].Location = new Point(this.updateSizeButton.Location.X + this.updateSizeButton.Width / VD.A(12684) - this.sizeLabels[num].Width / VD.A(12688), this.sizeLabels[num].Location.Y);
                    num += VD.A(12692);
                }
                // Window height is the bottom edge of the last item's name label plus a margin
                // from VD.A plus the reset button's height, so the form grows or shrinks with the
                // item count. The reset button and declaration label are then anchored to that new
                // height.
                this.Size = new Size(this.Size.Width, this.addonLabels[this.core.Items.Count - VD.A(12696)].Location.Y + this.addonLabels[this.core.Items.Count - VD.A(12700)].Size.Height + VD.A(12704) + this.userconfigResetButton.Size.Height);
                this.userconfigResetButton.Location = new Point(VD.A(12708), this.Size.Height - this.userconfigResetButton.Height - VD.A(12712));
                this.declarationLabel.Location = new Point(this.Size.Width - this.declarationLabel.Width, this.Size.Height - this.declarationLabel.Height);
                // The texts are fitted after the rows got their names and versions: the fitting tasks read the labels' texts
                // and write them back, so fitting before the rows are filled brought back the designer's "Addon1".. texts.
                this.LoadTexts();
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = MessageBox.Show("Class#2 Method#2:\n" + EH.A(ex));
                throw;
            }
        }
        /// <summary>
        /// Starts a size calculation if core.GetProcessPath returns an empty string for the game
        /// directory. Otherwise it shows a localized message formatted with the returned path and
        /// computes nothing.
        /// </summary>
        private void UpdateSizeButton_Click(object sender, EventArgs e)
        {
            string text = null;
            try
            {
                text = this.core.GetProcessPath(this.core.GameDirectory);
                if (text.Length == 0)
                {
                    this.updateSizeButton.Enabled = VD.A(12716) != 0;
                    if (this.updateSizeButton.Tag != null)
                    {
                        ((MetroLabel[])this.updateSizeButton.Tag)[VD.A(12720)].Text = string.Empty;
                    }
                    else
                    {
                        // The button's Tag lazily holds the labels for the total row, created on
                        // the first click only. Later clicks reuse them and just clear one label's
                        // text, so the controls are never added twice.
                        this.updateSizeButton.Tag = new MetroLabel[VD.A(12724)];
                        MetroLabel[] totalLabels = (MetroLabel[])this.updateSizeButton.Tag;
                        totalLabels[VD.A(12728)] = new MetroLabel();
                        // A fixed row of underscores drawn as a separator line. It sits below the
                        // last item's size label, using offsets from that label's location.
                        totalLabels[VD.A(12732)].Text = "________________________";
                        totalLabels[VD.A(12736)].AutoSize = VD.A(12740) != 0;
                        totalLabels[VD.A(12744)].TextAlign = (ContentAlignment)VD.A(12748);
                        Point location = this.sizeLabels[this.core.Items.Count - VD.A(12752)].Location;
                        totalLabels[VD.A(12756)].Location = new Point(location.X, location.Y + VD.A(12760));
                        totalLabels[VD.A(12764)] = new MetroLabel();
                        totalLabels[VD.A(12768)].AutoSize = VD.A(12772) != 0;
                        totalLabels[VD.A(12776)].TextAlign = (ContentAlignment)VD.A(12780);
                        totalLabels[VD.A(12784)].Location = new Point(location.X, location.Y + VD.A(12788));
                        // The labels must be added to Controls before their size is read for
                        // centering. OS.A is applied to the first of them in between.
                        this.Controls.AddRange(totalLabels);
                        OS.A(totalLabels[VD.A(12792)]);
                        totalLabels[VD.A(12796)].Location = new Point(this.updateSizeButton.Location.X + this.updateSizeButton.Width / VD.A(12800) - totalLabels[VD.A(12804)].Size.Width / VD.A(12808), totalLabels[VD.A(12812)].Location.Y);
                    }
                    // The calculation runs on its own thread so the dialog stays responsive. That
                    // thread changes controls only through Invoke.
                    new Thread(new ThreadStart(this.CalculateUpdateSizes)).Start();
                }
                else
                {
                    MessageBox.Show(string.Format(this.core.Texts[VD.A(12816)], text));
                }
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = MessageBox.Show("Class#2 Method#3:\n" + EH.A(ex));
                throw;
            }
        }
        /// <summary>
        /// Worker-thread body started by UpdateSizeButton_Click. It scans local files through core,
        /// then walks the items in order. For each selected item it starts ComputeSizes on another
        /// thread and polls progress, and it adds the item's DownloadSize and UpdateSize to the
        /// totals. Any exception ends the run silently through the empty catch, which also skips
        /// the final button update.
        /// </summary>
        private void CalculateUpdateSizes()
        {
            try
            {
                // Running totals of download size and update (copy) size over the selected items.
                // They are passed to ShowSizes for the total label after each selected item.
                long num = VD.A(12820);
                long num2 = VD.A(12824);
                // A fixed size label shows "0%" before the scan, set through SetSizeLabelText on
                // the UI thread.
                this.sizeLabels[VD.A(12828)].Invoke(new Action<string>(this.SetSizeLabelText), new object[]
                {
                    "0%"
                });
                // Scan of local files with this dialog passed in. It runs before the per-item
                // loop, and the status label is cleared once it returns.
                this.core.ScanLocalFiles(this);
                this.core.StatusLabel.Invoke(new Action<string>(this.SetStatusText), new object[]
                {
                    string.Empty
                });
                int index = VD.A(12848);
                while (index < this.core.Items.Count)
                {
                    if (this.core.Items[index].IsSelected)
                    {
                        // Sets the shared flag that the wait loop below polls, and resets the
                        // shared progress text to "0%" before the item's computation starts.
                        this.core.CalculatingSizes = VD.A(12852) != 0;
                        this.core.AdditionalText = "0%";
                        // A copy of index is captured by the thread lambda because that thread
                        // runs on its own and index keeps changing in this loop. The Invoke
                        // lambdas below can capture index directly because Invoke blocks until
                        // they have run.
                        int addonIndex = index;
                        new Thread(new ThreadStart(delegate
                        {
                            this.core.Items[addonIndex].ComputeSizes();
                        })).Start();
                        // The loop waits until core.CalculatingSizes becomes false. On each pass
                        // it copies core.AdditionalText into the row's size label and re-centers
                        // the label for its new width.
                        while (this.core.CalculatingSizes)
                        {
                            this.sizeLabels[index].Invoke(new Action<string>(delegate(string value)
                            {
                                this.sizeLabels[index].Text = value;
                            }), new object[]
                            {
                                this.core.AdditionalText
                            });
                            this.sizeLabels[index].Invoke(new Action<Point>(delegate(Point value)
                            {
                                this.sizeLabels[index].Location = value;
                            }), new object[]
                            {
                                new Point(this.updateSizeButton.Location.X + this.updateSizeButton.Width / VD.A(12872) - this.sizeLabels[index].Width / VD.A(12876), this.sizeLabels[index].Location.Y)
                            });
                            // Pause between progress refreshes so the wait loop does not flood the
                            // UI thread with Invoke calls.
                            Thread.Sleep(VD.A(12880));
                        }
                        // The sizes are read only after the wait loop has ended, so the totals
                        // include the values left by ComputeSizes for this item.
                        num += this.core.Items[index].DownloadSize;
                        num2 += this.core.Items[index].UpdateSize;
                        // The row shows this item's sizes and the total label shows the running
                        // sums. With two selected items of 3 MB and 5 MB download, the total reads
                        // the 8 MB sum after the second item.
                        this.ShowSizes(this.sizeLabels[index], this.core.Items[index].DownloadSize, this.core.Items[index].UpdateSize);
                        bool flag3 = this.ShowSizes(((MetroLabel[])this.updateSizeButton.Tag)[VD.A(12884)], num, num2);
                    }
                    else
                    {
                        // Unselected items are not computed. Their row is set to "0 B" and they
                        // add nothing to the totals.
                        this.sizeLabels[index].Invoke(new Action<string>(delegate(string value)
                        {
                            this.sizeLabels[index].Text = value;
                        }), new object[]
                        {
                            "0 B"
                        });
                    }
                    // After each item, both the row label and the total label are re-centered,
                    // because their new texts can have changed their widths.
                    this.sizeLabels[index].Invoke(new Action<Point>(delegate(Point value)
                    {
                        this.sizeLabels[index].Location = value;
                    }), new object[]
                    {
                        new Point(this.updateSizeButton.Location.X + this.updateSizeButton.Width / VD.A(12904) - this.sizeLabels[index].Size.Width / VD.A(12908), this.sizeLabels[index].Location.Y)
                    });
                    ((MetroLabel[])this.updateSizeButton.Tag)[VD.A(12912)].Invoke(new Action<Point>(this.SetTotalLabelLocation), new object[]
                    {
                        new Point(this.updateSizeButton.Location.X + this.updateSizeButton.Width / VD.A(12924) - ((MetroLabel[])this.updateSizeButton.Tag)[VD.A(12928)].Size.Width / VD.A(12932), ((MetroLabel[])this.updateSizeButton.Tag)[VD.A(12936)].Location.Y)
                    });
                    index += VD.A(12940);
                }
                // Restores the button's Enabled state through Invoke once every item has been
                // handled. This is what lets the user start a new run.
                this.updateSizeButton.Invoke(new Action<bool>(this.SetUpdateButtonEnabled), new object[]
                {
                    VD.A(12952) != 0
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Formats a download size and a copy size into one label text. Each size is shown in MB,
        /// KB or B depending on VD.A thresholds and followed by its own localized suffix, and the
        /// two parts are joined by ", " when both are present. The text is set through Invoke, so
        /// this method can be called from the worker thread.
        /// </summary>
        private bool ShowSizes(MetroLabel label, long downloadSize, long copySize)
        {
            string text = null;
            long num = 0L;
            try
            {
                if (downloadSize > VD.A(12956))
                {
                    if (downloadSize > VD.A(12960) || downloadSize < VD.A(12964))
                    {
                        // Integer division drops the remainder, so sizes are truncated, not
                        // rounded. For example, 1,572,864 bytes divided by 1,048,576 shows "1 MB".
                        num = downloadSize / VD.A(12968);
                        text = num.ToString() + " MB" + this.core.Texts[VD.A(12972)];
                    }
                    else if (downloadSize > VD.A(12976) || downloadSize < VD.A(12980))
                    {
                        num = downloadSize / VD.A(12984);
                        text = num.ToString() + " KB" + this.core.Texts[VD.A(12988)];
                    }
                    else
                    {
                        text = downloadSize.ToString() + " B" + this.core.Texts[VD.A(12992)];
                    }
                }
                else
                {
                    text = string.Empty;
                }
                // The copy part is appended after the download part. The separator is added only
                // if a download part was written first, so a lone copy size has no leading comma.
                if (copySize > VD.A(12996))
                {
                    if (downloadSize > VD.A(13000))
                    {
                        text = text + ", ";
                    }
                    if (copySize > VD.A(13004) || copySize < VD.A(13008))
                    {
                        num = copySize / VD.A(13012);
                        text = text + num.ToString() + " MB" + this.core.Texts[VD.A(13016)];
                    }
                    else if (copySize > VD.A(13020) || copySize < VD.A(13024))
                    {
                        num = copySize / VD.A(13028);
                        text = text + num.ToString() + " KB" + this.core.Texts[VD.A(13032)];
                    }
                    else
                    {
                        text = text + copySize.ToString() + " B" + this.core.Texts[VD.A(13036)];
                    }
                }
                // If the combined size does not pass the threshold, the label shows "0 B" instead
                // of the built text.
                if (copySize + downloadSize > VD.A(13040))
                {
                    label.Invoke(new Action<string>(delegate(string value)
                    {
                        label.Text = value;
                    }), new object[]
                    {
                        text
                    });
                }
                else
                {
                    label.Invoke(new Action<string>(delegate(string value)
                    {
                        label.Text = value;
                    }), new object[]
                    {
                        "0 B"
                    });
                }
            }
            catch
            {
            }
            return VD.A(13060) != 0;
        }
        /// <summary>
        /// Starts one background task for each text that must fit its space: the rows, the three
        /// column titles, the declaration label and both buttons. The tasks run independently and
        /// are not awaited. Exceptions thrown inside a task stay in that task, so this catch only
        /// covers starting them.
        /// </summary>
        private bool StartTextFitting()
        {
            try
            {
                Task task = Task.Factory.StartNew(new Action(this.FitAddonRows));
                Task task2 = Task.Factory.StartNew(new Action(this.FitAddonsTitle));
                Task task3 = Task.Factory.StartNew(new Action(this.FitOldVersionTitle));
                Task task4 = Task.Factory.StartNew(new Action(this.FitNewVersionTitle));
                Task task5 = Task.Factory.StartNew(new Action(this.FitDeclarationLabel));
                Task task6 = Task.Factory.StartNew(new Action(this.FitUpdateSizeButton));
                Task task7 = Task.Factory.StartNew(new Action(this.FitResetButton));
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = MessageBox.Show("Class#2 Method#6:\n" + EH.A(ex));
                throw;
            }
            return VD.A(13064) != 0;
        }
        /// <summary>
        /// Deletes the saved user profile file under core.AppDataPath, if it exists, and confirms
        /// with a localized message. If there is no file, the click does nothing.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (File.Exists(this.core.AppDataPath + "\\Userprofile\\Userprofile.conf"))
            {
                // The button's Enabled state is changed around the delete so the button cannot be
                // clicked again while the delete runs, and it is set again afterwards in every
                // case.
                this.userconfigResetButton.Enabled = VD.A(13068) != 0;
                try
                {
                    File.Delete(this.core.AppDataPath + "\\Userprofile\\Userprofile.conf");
                    MessageBox.Show(this.core.Texts[VD.A(13072)]);
                }
                catch (Exception ex)
                {
                    // Unlike the other handlers, the error is only shown, not rethrown, so the
                    // button state below is still restored.
                    DialogResult dialogResult = MessageBox.Show("Class#2 Method#7:\n" + EH.A(ex));
                }
                this.userconfigResetButton.Enabled = VD.A(13076) != 0;
            }
        }
        /// <summary>
        /// Handler registered on this form through ZP.A in InitializeComponent. It passes the form
        /// and a flag to MH.B.
        /// </summary>
        private void FormStateHandler(object sender, EventArgs e)
        {
            MH.B(this, VD.A(13080) != 0);
        }
        /// <summary>
        /// The components container owns styleManager and styleExtender, which were created with
        /// it, so disposing it disposes them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds every control with designer values. The German texts and "Addon1".."Addon20"
        /// placeholders shown here are replaced at load time by LoadTexts and Form_Load. The Click
        /// handlers of both buttons and the form's Load handler are wired here, which is how
        /// Form_Load, UpdateSizeButton_Click and ResetButton_Click get called.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VersionsDialog));
            this.styleManager = new MetroStyleManager(this.components);
            this.styleExtender = new MetroStyleExtender(this.components);
            this.updateSizeButton = new MetroButton();
            this.label61 = new MetroLabel();
            this.label1 = new MetroLabel();
            this.label2 = new MetroLabel();
            this.label3 = new MetroLabel();
            this.label4 = new MetroLabel();
            this.label5 = new MetroLabel();
            this.label6 = new MetroLabel();
            this.label7 = new MetroLabel();
            this.label8 = new MetroLabel();
            this.label9 = new MetroLabel();
            this.label10 = new MetroLabel();
            this.label11 = new MetroLabel();
            this.label12 = new MetroLabel();
            this.label13 = new MetroLabel();
            this.label14 = new MetroLabel();
            this.label15 = new MetroLabel();
            this.label16 = new MetroLabel();
            this.label20 = new MetroLabel();
            this.label19 = new MetroLabel();
            this.label18 = new MetroLabel();
            this.label17 = new MetroLabel();
            this.label41 = new MetroLabel();
            this.label42 = new MetroLabel();
            this.label43 = new MetroLabel();
            this.label44 = new MetroLabel();
            this.label45 = new MetroLabel();
            this.label46 = new MetroLabel();
            this.label47 = new MetroLabel();
            this.label48 = new MetroLabel();
            this.label49 = new MetroLabel();
            this.label50 = new MetroLabel();
            this.label51 = new MetroLabel();
            this.label52 = new MetroLabel();
            this.label53 = new MetroLabel();
            this.label54 = new MetroLabel();
            this.label55 = new MetroLabel();
            this.label56 = new MetroLabel();
            this.label57 = new MetroLabel();
            this.label58 = new MetroLabel();
            this.label59 = new MetroLabel();
            this.label60 = new MetroLabel();
            this.label63 = new MetroLabel();
            this.label64 = new MetroLabel();
            this.label65 = new MetroLabel();
            this.label66 = new MetroLabel();
            this.label67 = new MetroLabel();
            this.label68 = new MetroLabel();
            this.label69 = new MetroLabel();
            this.label70 = new MetroLabel();
            this.label71 = new MetroLabel();
            this.label72 = new MetroLabel();
            this.label73 = new MetroLabel();
            this.label74 = new MetroLabel();
            this.label75 = new MetroLabel();
            this.label76 = new MetroLabel();
            this.label77 = new MetroLabel();
            this.label78 = new MetroLabel();
            this.label79 = new MetroLabel();
            this.label80 = new MetroLabel();
            this.label81 = new MetroLabel();
            this.label82 = new MetroLabel();
            this.label21 = new MetroLabel();
            this.label22 = new MetroLabel();
            this.label23 = new MetroLabel();
            this.label24 = new MetroLabel();
            this.label25 = new MetroLabel();
            this.label26 = new MetroLabel();
            this.label27 = new MetroLabel();
            this.label28 = new MetroLabel();
            this.label29 = new MetroLabel();
            this.label30 = new MetroLabel();
            this.label31 = new MetroLabel();
            this.label32 = new MetroLabel();
            this.label33 = new MetroLabel();
            this.label34 = new MetroLabel();
            this.label35 = new MetroLabel();
            this.label36 = new MetroLabel();
            this.label37 = new MetroLabel();
            this.label38 = new MetroLabel();
            this.label39 = new MetroLabel();
            this.label40 = new MetroLabel();
            this.oldVersionTitle = new MetroLabel();
            this.newVersionTitle = new MetroLabel();
            this.userconfigResetButton = new MetroButton();
            this.declarationLabel = new MetroLabel();
            ((ISupportInitialize)this.styleManager).BeginInit();
            this.SuspendLayout();
            this.styleManager.Owner = this;
            this.styleManager.Style = (MetroColorStyle)VD.A(13084);
            this.styleExtender.Theme = (MetroThemeStyle)VD.A(13088);
            this.updateSizeButton.Location = new Point(VD.A(13092), VD.A(13096));
            this.updateSizeButton.Name = "button1";
            this.updateSizeButton.Size = new Size(VD.A(13100), VD.A(13104));
            this.updateSizeButton.TabIndex = VD.A(13108);
            this.updateSizeButton.Text = "Updategröße";
            WQ.A(this.updateSizeButton, VD.A(13112) != 0);
            this.updateSizeButton.Click += new EventHandler(this.UpdateSizeButton_Click);
            this.label61.AutoSize = VD.A(13116) != 0;
            this.label61.Location = new Point(VD.A(13120), VD.A(13124));
            this.label61.Name = "label61";
            this.label61.Size = new Size(VD.A(13128), VD.A(13132));
            this.label61.TabIndex = VD.A(13136);
            this.label61.Text = "Addons";
            this.label61.TextAlign = (ContentAlignment)VD.A(13140);
            this.label1.AutoSize = VD.A(13144) != 0;
            this.label1.Location = new Point(VD.A(13148), VD.A(13152));
            this.label1.Name = "label1";
            this.label1.Size = new Size(VD.A(13156), VD.A(13160));
            this.label1.TabIndex = VD.A(13164);
            this.label1.Text = "Addon1";
            this.label1.TextAlign = (ContentAlignment)VD.A(13168);
            this.label1.Visible = VD.A(13172) != 0;
            this.label2.AutoSize = VD.A(13176) != 0;
            this.label2.Location = new Point(VD.A(13180), VD.A(13184));
            this.label2.Name = "label2";
            this.label2.Size = new Size(VD.A(13188), VD.A(13192));
            this.label2.TabIndex = VD.A(13196);
            this.label2.Text = "Addon2";
            this.label2.TextAlign = (ContentAlignment)VD.A(13200);
            this.label2.Visible = VD.A(13204) != 0;
            this.label3.AutoSize = VD.A(13208) != 0;
            this.label3.Location = new Point(VD.A(13212), VD.A(13216));
            this.label3.Name = "label3";
            this.label3.Size = new Size(VD.A(13220), VD.A(13224));
            this.label3.TabIndex = VD.A(13228);
            this.label3.Text = "Addon3";
            this.label3.TextAlign = (ContentAlignment)VD.A(13232);
            this.label3.Visible = VD.A(13236) != 0;
            this.label4.AutoSize = VD.A(13240) != 0;
            this.label4.Location = new Point(VD.A(13244), VD.A(13248));
            this.label4.Name = "label4";
            this.label4.Size = new Size(VD.A(13252), VD.A(13256));
            this.label4.TabIndex = VD.A(13260);
            this.label4.Text = "Addon4";
            this.label4.TextAlign = (ContentAlignment)VD.A(13264);
            this.label4.Visible = VD.A(13268) != 0;
            this.label5.AutoSize = VD.A(13272) != 0;
            this.label5.Location = new Point(VD.A(13276), VD.A(13280));
            this.label5.Name = "label5";
            this.label5.Size = new Size(VD.A(13284), VD.A(13288));
            this.label5.TabIndex = VD.A(13292);
            this.label5.Text = "Addon5";
            this.label5.TextAlign = (ContentAlignment)VD.A(13296);
            this.label5.Visible = VD.A(13300) != 0;
            this.label6.AutoSize = VD.A(13304) != 0;
            this.label6.Location = new Point(VD.A(13308), VD.A(13312));
            this.label6.Name = "label6";
            this.label6.Size = new Size(VD.A(13316), VD.A(13320));
            this.label6.TabIndex = VD.A(13324);
            this.label6.Text = "Addon6";
            this.label6.TextAlign = (ContentAlignment)VD.A(13328);
            this.label6.Visible = VD.A(13332) != 0;
            this.label7.AutoSize = VD.A(13336) != 0;
            this.label7.Location = new Point(VD.A(13340), VD.A(13344));
            this.label7.Name = "label7";
            this.label7.Size = new Size(VD.A(13348), VD.A(13352));
            this.label7.TabIndex = VD.A(13356);
            this.label7.Text = "Addon7";
            this.label7.TextAlign = (ContentAlignment)VD.A(13360);
            this.label7.Visible = VD.A(13364) != 0;
            this.label8.AutoSize = VD.A(13368) != 0;
            this.label8.Location = new Point(VD.A(13372), VD.A(13376));
            this.label8.Name = "label8";
            this.label8.Size = new Size(VD.A(13380), VD.A(13384));
            this.label8.TabIndex = VD.A(13388);
            this.label8.Text = "Addon8";
            this.label8.TextAlign = (ContentAlignment)VD.A(13392);
            this.label8.Visible = VD.A(13396) != 0;
            this.label9.AutoSize = VD.A(13400) != 0;
            this.label9.Location = new Point(VD.A(13404), VD.A(13408));
            this.label9.Name = "label9";
            this.label9.Size = new Size(VD.A(13412), VD.A(13416));
            this.label9.TabIndex = VD.A(13420);
            this.label9.Text = "Addon9";
            this.label9.TextAlign = (ContentAlignment)VD.A(13424);
            this.label9.Visible = VD.A(13428) != 0;
            this.label10.AutoSize = VD.A(13432) != 0;
            this.label10.Location = new Point(VD.A(13436), VD.A(13440));
            this.label10.Name = "label10";
            this.label10.Size = new Size(VD.A(13444), VD.A(13448));
            this.label10.TabIndex = VD.A(13452);
            this.label10.Text = "Addon10";
            this.label10.TextAlign = (ContentAlignment)VD.A(13456);
            this.label10.Visible = VD.A(13460) != 0;
            this.label11.AutoSize = VD.A(13464) != 0;
            this.label11.Location = new Point(VD.A(13468), VD.A(13472));
            this.label11.Name = "label11";
            this.label11.Size = new Size(VD.A(13476), VD.A(13480));
            this.label11.TabIndex = VD.A(13484);
            this.label11.Text = "Addon11";
            this.label11.TextAlign = (ContentAlignment)VD.A(13488);
            this.label11.Visible = VD.A(13492) != 0;
            this.label12.AutoSize = VD.A(13496) != 0;
            this.label12.Location = new Point(VD.A(13500), VD.A(13504));
            this.label12.Name = "label12";
            this.label12.Size = new Size(VD.A(13508), VD.A(13512));
            this.label12.TabIndex = VD.A(13516);
            this.label12.Text = "Addon12";
            this.label12.TextAlign = (ContentAlignment)VD.A(13520);
            this.label12.Visible = VD.A(13524) != 0;
            this.label13.AutoSize = VD.A(13528) != 0;
            this.label13.Location = new Point(VD.A(13532), VD.A(13536));
            this.label13.Name = "label13";
            this.label13.Size = new Size(VD.A(13540), VD.A(13544));
            this.label13.TabIndex = VD.A(13548);
            this.label13.Text = "Addon13";
            this.label13.TextAlign = (ContentAlignment)VD.A(13552);
            this.label13.Visible = VD.A(13556) != 0;
            this.label14.AutoSize = VD.A(13560) != 0;
            this.label14.Location = new Point(VD.A(13564), VD.A(13568));
            this.label14.Name = "label14";
            this.label14.Size = new Size(VD.A(13572), VD.A(13576));
            this.label14.TabIndex = VD.A(13580);
            this.label14.Text = "Addon14";
            this.label14.TextAlign = (ContentAlignment)VD.A(13584);
            this.label14.Visible = VD.A(13588) != 0;
            this.label15.AutoSize = VD.A(13592) != 0;
            this.label15.Location = new Point(VD.A(13596), VD.A(13600));
            this.label15.Name = "label15";
            this.label15.Size = new Size(VD.A(13604), VD.A(13608));
            this.label15.TabIndex = VD.A(13612);
            this.label15.Text = "Addon15";
            this.label15.TextAlign = (ContentAlignment)VD.A(13616);
            this.label15.Visible = VD.A(13620) != 0;
            this.label16.AutoSize = VD.A(13624) != 0;
            this.label16.Location = new Point(VD.A(13628), VD.A(13632));
            this.label16.Name = "label16";
            this.label16.Size = new Size(VD.A(13636), VD.A(13640));
            this.label16.TabIndex = VD.A(13644);
            this.label16.Text = "Addon16";
            this.label16.TextAlign = (ContentAlignment)VD.A(13648);
            this.label16.Visible = VD.A(13652) != 0;
            this.label20.AutoSize = VD.A(13656) != 0;
            this.label20.Location = new Point(VD.A(13660), VD.A(13664));
            this.label20.Name = "label20";
            this.label20.Size = new Size(VD.A(13668), VD.A(13672));
            this.label20.TabIndex = VD.A(13676);
            this.label20.Text = "Addon20";
            this.label20.TextAlign = (ContentAlignment)VD.A(13680);
            this.label20.Visible = VD.A(13684) != 0;
            this.label19.AutoSize = VD.A(13688) != 0;
            this.label19.Location = new Point(VD.A(13692), VD.A(13696));
            this.label19.Name = "label19";
            this.label19.Size = new Size(VD.A(13700), VD.A(13704));
            this.label19.TabIndex = VD.A(13708);
            this.label19.Text = "Addon19";
            this.label19.TextAlign = (ContentAlignment)VD.A(13712);
            this.label19.Visible = VD.A(13716) != 0;
            this.label18.AutoSize = VD.A(13720) != 0;
            this.label18.Location = new Point(VD.A(13724), VD.A(13728));
            this.label18.Name = "label18";
            this.label18.Size = new Size(VD.A(13732), VD.A(13736));
            this.label18.TabIndex = VD.A(13740);
            this.label18.Text = "Addon18";
            this.label18.TextAlign = (ContentAlignment)VD.A(13744);
            this.label18.Visible = VD.A(13748) != 0;
            this.label17.AutoSize = VD.A(13752) != 0;
            this.label17.Location = new Point(VD.A(13756), VD.A(13760));
            this.label17.Name = "label17";
            this.label17.Size = new Size(VD.A(13764), VD.A(13768));
            this.label17.TabIndex = VD.A(13772);
            this.label17.Text = "Addon17";
            this.label17.TextAlign = (ContentAlignment)VD.A(13776);
            this.label17.Visible = VD.A(13780) != 0;
            this.label41.AutoSize = VD.A(13784) != 0;
            this.label41.Location = new Point(VD.A(13788), VD.A(13792));
            this.label41.Name = "label41";
            this.label41.Size = new Size(VD.A(13796), VD.A(13800));
            this.label41.TabIndex = VD.A(13804);
            this.label41.Text = "Addon20";
            this.label41.TextAlign = (ContentAlignment)VD.A(13808);
            this.label41.Visible = VD.A(13812) != 0;
            this.label42.AutoSize = VD.A(13816) != 0;
            this.label42.Location = new Point(VD.A(13820), VD.A(13824));
            this.label42.Name = "label42";
            this.label42.Size = new Size(VD.A(13828), VD.A(13832));
            this.label42.TabIndex = VD.A(13836);
            this.label42.Text = "Addon19";
            this.label42.TextAlign = (ContentAlignment)VD.A(13840);
            this.label42.Visible = VD.A(13844) != 0;
            this.label43.AutoSize = VD.A(13848) != 0;
            this.label43.Location = new Point(VD.A(13852), VD.A(13856));
            this.label43.Name = "label43";
            this.label43.Size = new Size(VD.A(13860), VD.A(13864));
            this.label43.TabIndex = VD.A(13868);
            this.label43.Text = "Addon18";
            this.label43.TextAlign = (ContentAlignment)VD.A(13872);
            this.label43.Visible = VD.A(13876) != 0;
            this.label44.AutoSize = VD.A(13880) != 0;
            this.label44.Location = new Point(VD.A(13884), VD.A(13888));
            this.label44.Name = "label44";
            this.label44.Size = new Size(VD.A(13892), VD.A(13896));
            this.label44.TabIndex = VD.A(13900);
            this.label44.Text = "Addon17";
            this.label44.TextAlign = (ContentAlignment)VD.A(13904);
            this.label44.Visible = VD.A(13908) != 0;
            this.label45.AutoSize = VD.A(13912) != 0;
            this.label45.Location = new Point(VD.A(13916), VD.A(13920));
            this.label45.Name = "label45";
            this.label45.Size = new Size(VD.A(13924), VD.A(13928));
            this.label45.TabIndex = VD.A(13932);
            this.label45.Text = "Addon16";
            this.label45.TextAlign = (ContentAlignment)VD.A(13936);
            this.label45.Visible = VD.A(13940) != 0;
            this.label46.AutoSize = VD.A(13944) != 0;
            this.label46.Location = new Point(VD.A(13948), VD.A(13952));
            this.label46.Name = "label46";
            this.label46.Size = new Size(VD.A(13956), VD.A(13960));
            this.label46.TabIndex = VD.A(13964);
            this.label46.Text = "Addon15";
            this.label46.TextAlign = (ContentAlignment)VD.A(13968);
            this.label46.Visible = VD.A(13972) != 0;
            this.label47.AutoSize = VD.A(13976) != 0;
            this.label47.Location = new Point(VD.A(13980), VD.A(13984));
            this.label47.Name = "label47";
            this.label47.Size = new Size(VD.A(13988), VD.A(13992));
            this.label47.TabIndex = VD.A(13996);
            this.label47.Text = "Addon14";
            this.label47.TextAlign = (ContentAlignment)VD.A(14000);
            this.label47.Visible = VD.A(14004) != 0;
            this.label48.AutoSize = VD.A(14008) != 0;
            this.label48.Location = new Point(VD.A(14012), VD.A(14016));
            this.label48.Name = "label48";
            this.label48.Size = new Size(VD.A(14020), VD.A(14024));
            this.label48.TabIndex = VD.A(14028);
            this.label48.Text = "Addon13";
            this.label48.TextAlign = (ContentAlignment)VD.A(14032);
            this.label48.Visible = VD.A(14036) != 0;
            this.label49.AutoSize = VD.A(14040) != 0;
            this.label49.Location = new Point(VD.A(14044), VD.A(14048));
            this.label49.Name = "label49";
            this.label49.Size = new Size(VD.A(14052), VD.A(14056));
            this.label49.TabIndex = VD.A(14060);
            this.label49.Text = "Addon12";
            this.label49.TextAlign = (ContentAlignment)VD.A(14064);
            this.label49.Visible = VD.A(14068) != 0;
            this.label50.AutoSize = VD.A(14072) != 0;
            this.label50.Location = new Point(VD.A(14076), VD.A(14080));
            this.label50.Name = "label50";
            this.label50.Size = new Size(VD.A(14084), VD.A(14088));
            this.label50.TabIndex = VD.A(14092);
            this.label50.Text = "Addon11";
            this.label50.TextAlign = (ContentAlignment)VD.A(14096);
            this.label50.Visible = VD.A(14100) != 0;
            this.label51.AutoSize = VD.A(14104) != 0;
            this.label51.Location = new Point(VD.A(14108), VD.A(14112));
            this.label51.Name = "label51";
            this.label51.Size = new Size(VD.A(14116), VD.A(14120));
            this.label51.TabIndex = VD.A(14124);
            this.label51.Text = "Addon10";
            this.label51.TextAlign = (ContentAlignment)VD.A(14128);
            this.label51.Visible = VD.A(14132) != 0;
            this.label52.AutoSize = VD.A(14136) != 0;
            this.label52.Location = new Point(VD.A(14140), VD.A(14144));
            this.label52.Name = "label52";
            this.label52.Size = new Size(VD.A(14148), VD.A(14152));
            this.label52.TabIndex = VD.A(14156);
            this.label52.Text = "Addon9";
            this.label52.TextAlign = (ContentAlignment)VD.A(14160);
            this.label52.Visible = VD.A(14164) != 0;
            this.label53.AutoSize = VD.A(14168) != 0;
            this.label53.Location = new Point(VD.A(14172), VD.A(14176));
            this.label53.Name = "label53";
            this.label53.Size = new Size(VD.A(14180), VD.A(14184));
            this.label53.TabIndex = VD.A(14188);
            this.label53.Text = "Addon8";
            this.label53.TextAlign = (ContentAlignment)VD.A(14192);
            this.label53.Visible = VD.A(14196) != 0;
            this.label54.AutoSize = VD.A(14200) != 0;
            this.label54.Location = new Point(VD.A(14204), VD.A(14208));
            this.label54.Name = "label54";
            this.label54.Size = new Size(VD.A(14212), VD.A(14216));
            this.label54.TabIndex = VD.A(14220);
            this.label54.Text = "Addon7";
            this.label54.TextAlign = (ContentAlignment)VD.A(14224);
            this.label54.Visible = VD.A(14228) != 0;
            this.label55.AutoSize = VD.A(14232) != 0;
            this.label55.Location = new Point(VD.A(14236), VD.A(14240));
            this.label55.Name = "label55";
            this.label55.Size = new Size(VD.A(14244), VD.A(14248));
            this.label55.TabIndex = VD.A(14252);
            this.label55.Text = "Addon6";
            this.label55.TextAlign = (ContentAlignment)VD.A(14256);
            this.label55.Visible = VD.A(14260) != 0;
            this.label56.AutoSize = VD.A(14264) != 0;
            this.label56.Location = new Point(VD.A(14268), VD.A(14272));
            this.label56.Name = "label56";
            this.label56.Size = new Size(VD.A(14276), VD.A(14280));
            this.label56.TabIndex = VD.A(14284);
            this.label56.Text = "Addon5";
            this.label56.TextAlign = (ContentAlignment)VD.A(14288);
            this.label56.Visible = VD.A(14292) != 0;
            this.label57.AutoSize = VD.A(14296) != 0;
            this.label57.Location = new Point(VD.A(14300), VD.A(14304));
            this.label57.Name = "label57";
            this.label57.Size = new Size(VD.A(14308), VD.A(14312));
            this.label57.TabIndex = VD.A(14316);
            this.label57.Text = "Addon4";
            this.label57.TextAlign = (ContentAlignment)VD.A(14320);
            this.label57.Visible = VD.A(14324) != 0;
            this.label58.AutoSize = VD.A(14328) != 0;
            this.label58.Location = new Point(VD.A(14332), VD.A(14336));
            this.label58.Name = "label58";
            this.label58.Size = new Size(VD.A(14340), VD.A(14344));
            this.label58.TabIndex = VD.A(14348);
            this.label58.Text = "Addon3";
            this.label58.TextAlign = (ContentAlignment)VD.A(14352);
            this.label58.Visible = VD.A(14356) != 0;
            this.label59.AutoSize = VD.A(14360) != 0;
            this.label59.Location = new Point(VD.A(14364), VD.A(14368));
            this.label59.Name = "label59";
            this.label59.Size = new Size(VD.A(14372), VD.A(14376));
            this.label59.TabIndex = VD.A(14380);
            this.label59.Text = "Addon2";
            this.label59.TextAlign = (ContentAlignment)VD.A(14384);
            this.label59.Visible = VD.A(14388) != 0;
            this.label60.AutoSize = VD.A(14392) != 0;
            this.label60.Location = new Point(VD.A(14396), VD.A(14400));
            this.label60.Name = "label60";
            this.label60.Size = new Size(VD.A(14404), VD.A(14408));
            this.label60.TabIndex = VD.A(14412);
            this.label60.Text = "Addon1";
            this.label60.TextAlign = (ContentAlignment)VD.A(14416);
            this.label60.Visible = VD.A(14420) != 0;
            this.label63.AutoSize = VD.A(14424) != 0;
            this.label63.Location = new Point(VD.A(14428), VD.A(14432));
            this.label63.Name = "label63";
            this.label63.Size = new Size(VD.A(14436), VD.A(14440));
            this.label63.TabIndex = VD.A(14444);
            this.label63.Text = "-";
            this.label63.TextAlign = (ContentAlignment)VD.A(14448);
            this.label63.Visible = VD.A(14452) != 0;
            this.label64.AutoSize = VD.A(14456) != 0;
            this.label64.Location = new Point(VD.A(14460), VD.A(14464));
            this.label64.Name = "label64";
            this.label64.Size = new Size(VD.A(14468), VD.A(14472));
            this.label64.TabIndex = VD.A(14476);
            this.label64.Text = "-";
            this.label64.TextAlign = (ContentAlignment)VD.A(14480);
            this.label64.Visible = VD.A(14484) != 0;
            this.label65.AutoSize = VD.A(14488) != 0;
            this.label65.Location = new Point(VD.A(14492), VD.A(14496));
            this.label65.Name = "label65";
            this.label65.Size = new Size(VD.A(14500), VD.A(14504));
            this.label65.TabIndex = VD.A(14508);
            this.label65.Text = "-";
            this.label65.TextAlign = (ContentAlignment)VD.A(14512);
            this.label65.Visible = VD.A(14516) != 0;
            this.label66.AutoSize = VD.A(14520) != 0;
            this.label66.Location = new Point(VD.A(14524), VD.A(14528));
            this.label66.Name = "label66";
            this.label66.Size = new Size(VD.A(14532), VD.A(14536));
            this.label66.TabIndex = VD.A(14540);
            this.label66.Text = "-";
            this.label66.TextAlign = (ContentAlignment)VD.A(14544);
            this.label66.Visible = VD.A(14548) != 0;
            this.label67.AutoSize = VD.A(14552) != 0;
            this.label67.Location = new Point(VD.A(14556), VD.A(14560));
            this.label67.Name = "label67";
            this.label67.Size = new Size(VD.A(14564), VD.A(14568));
            this.label67.TabIndex = VD.A(14572);
            this.label67.Text = "-";
            this.label67.TextAlign = (ContentAlignment)VD.A(14576);
            this.label67.Visible = VD.A(14580) != 0;
            this.label68.AutoSize = VD.A(14584) != 0;
            this.label68.Location = new Point(VD.A(14588), VD.A(14592));
            this.label68.Name = "label68";
            this.label68.Size = new Size(VD.A(14596), VD.A(14600));
            this.label68.TabIndex = VD.A(14604);
            this.label68.Text = "-";
            this.label68.TextAlign = (ContentAlignment)VD.A(14608);
            this.label68.Visible = VD.A(14612) != 0;
            this.label69.AutoSize = VD.A(14616) != 0;
            this.label69.Location = new Point(VD.A(14620), VD.A(14624));
            this.label69.Name = "label69";
            this.label69.Size = new Size(VD.A(14628), VD.A(14632));
            this.label69.TabIndex = VD.A(14636);
            this.label69.Text = "-";
            this.label69.TextAlign = (ContentAlignment)VD.A(14640);
            this.label69.Visible = VD.A(14644) != 0;
            this.label70.AutoSize = VD.A(14648) != 0;
            this.label70.Location = new Point(VD.A(14652), VD.A(14656));
            this.label70.Name = "label70";
            this.label70.Size = new Size(VD.A(14660), VD.A(14664));
            this.label70.TabIndex = VD.A(14668);
            this.label70.Text = "-";
            this.label70.TextAlign = (ContentAlignment)VD.A(14672);
            this.label70.Visible = VD.A(14676) != 0;
            this.label71.AutoSize = VD.A(14680) != 0;
            this.label71.Location = new Point(VD.A(14684), VD.A(14688));
            this.label71.Name = "label71";
            this.label71.Size = new Size(VD.A(14692), VD.A(14696));
            this.label71.TabIndex = VD.A(14700);
            this.label71.Text = "-";
            this.label71.TextAlign = (ContentAlignment)VD.A(14704);
            this.label71.Visible = VD.A(14708) != 0;
            this.label72.AutoSize = VD.A(14712) != 0;
            this.label72.Location = new Point(VD.A(14716), VD.A(14720));
            this.label72.Name = "label72";
            this.label72.Size = new Size(VD.A(14724), VD.A(14728));
            this.label72.TabIndex = VD.A(14732);
            this.label72.Text = "-";
            this.label72.TextAlign = (ContentAlignment)VD.A(14736);
            this.label72.Visible = VD.A(14740) != 0;
            this.label73.AutoSize = VD.A(14744) != 0;
            this.label73.Location = new Point(VD.A(14748), VD.A(14752));
            this.label73.Name = "label73";
            this.label73.Size = new Size(VD.A(14756), VD.A(14760));
            this.label73.TabIndex = VD.A(14764);
            this.label73.Text = "-";
            this.label73.TextAlign = (ContentAlignment)VD.A(14768);
            this.label73.Visible = VD.A(14772) != 0;
            this.label74.AutoSize = VD.A(14776) != 0;
            this.label74.Location = new Point(VD.A(14780), VD.A(14784));
            this.label74.Name = "label74";
            this.label74.Size = new Size(VD.A(14788), VD.A(14792));
            this.label74.TabIndex = VD.A(14796);
            this.label74.Text = "-";
            this.label74.TextAlign = (ContentAlignment)VD.A(14800);
            this.label74.Visible = VD.A(14804) != 0;
            this.label75.AutoSize = VD.A(14808) != 0;
            this.label75.Location = new Point(VD.A(14812), VD.A(14816));
            this.label75.Name = "label75";
            this.label75.Size = new Size(VD.A(14820), VD.A(14824));
            this.label75.TabIndex = VD.A(14828);
            this.label75.Text = "-";
            this.label75.TextAlign = (ContentAlignment)VD.A(14832);
            this.label75.Visible = VD.A(14836) != 0;
            this.label76.AutoSize = VD.A(14840) != 0;
            this.label76.Location = new Point(VD.A(14844), VD.A(14848));
            this.label76.Name = "label76";
            this.label76.Size = new Size(VD.A(14852), VD.A(14856));
            this.label76.TabIndex = VD.A(14860);
            this.label76.Text = "-";
            this.label76.TextAlign = (ContentAlignment)VD.A(14864);
            this.label76.Visible = VD.A(14868) != 0;
            this.label77.AutoSize = VD.A(14872) != 0;
            this.label77.Location = new Point(VD.A(14876), VD.A(14880));
            this.label77.Name = "label77";
            this.label77.Size = new Size(VD.A(14884), VD.A(14888));
            this.label77.TabIndex = VD.A(14892);
            this.label77.Text = "-";
            this.label77.TextAlign = (ContentAlignment)VD.A(14896);
            this.label77.Visible = VD.A(14900) != 0;
            this.label78.AutoSize = VD.A(14904) != 0;
            this.label78.Location = new Point(VD.A(14908), VD.A(14912));
            this.label78.Name = "label78";
            this.label78.Size = new Size(VD.A(14916), VD.A(14920));
            this.label78.TabIndex = VD.A(14924);
            this.label78.Text = "-";
            this.label78.TextAlign = (ContentAlignment)VD.A(14928);
            this.label78.Visible = VD.A(14932) != 0;
            this.label79.AutoSize = VD.A(14936) != 0;
            this.label79.Location = new Point(VD.A(14940), VD.A(14944));
            this.label79.Name = "label79";
            this.label79.Size = new Size(VD.A(14948), VD.A(14952));
            this.label79.TabIndex = VD.A(14956);
            this.label79.Text = "-";
            this.label79.TextAlign = (ContentAlignment)VD.A(14960);
            this.label79.Visible = VD.A(14964) != 0;
            this.label80.AutoSize = VD.A(14968) != 0;
            this.label80.Location = new Point(VD.A(14972), VD.A(14976));
            this.label80.Name = "label80";
            this.label80.Size = new Size(VD.A(14980), VD.A(14984));
            this.label80.TabIndex = VD.A(14988);
            this.label80.Text = "-";
            this.label80.TextAlign = (ContentAlignment)VD.A(14992);
            this.label80.Visible = VD.A(14996) != 0;
            this.label81.AutoSize = VD.A(15000) != 0;
            this.label81.Location = new Point(VD.A(15004), VD.A(15008));
            this.label81.Name = "label81";
            this.label81.Size = new Size(VD.A(15012), VD.A(15016));
            this.label81.TabIndex = VD.A(15020);
            this.label81.Text = "-";
            this.label81.TextAlign = (ContentAlignment)VD.A(15024);
            this.label81.Visible = VD.A(15028) != 0;
            this.label82.AutoSize = VD.A(15032) != 0;
            this.label82.Location = new Point(VD.A(15036), VD.A(15040));
            this.label82.Name = "label82";
            this.label82.Size = new Size(VD.A(15044), VD.A(15048));
            this.label82.TabIndex = VD.A(15052);
            this.label82.Text = "-";
            this.label82.TextAlign = (ContentAlignment)VD.A(15056);
            this.label82.Visible = VD.A(15060) != 0;
            this.label21.AutoSize = VD.A(15064) != 0;
            this.label21.Location = new Point(VD.A(15068), VD.A(15072));
            this.label21.Name = "label21";
            this.label21.Size = new Size(VD.A(15076), VD.A(15080));
            this.label21.TabIndex = VD.A(15084);
            this.label21.Text = "Addon20";
            this.label21.TextAlign = (ContentAlignment)VD.A(15088);
            this.label21.Visible = VD.A(15092) != 0;
            this.label22.AutoSize = VD.A(15096) != 0;
            this.label22.Location = new Point(VD.A(15100), VD.A(15104));
            this.label22.Name = "label22";
            this.label22.Size = new Size(VD.A(15108), VD.A(15112));
            this.label22.TabIndex = VD.A(15116);
            this.label22.Text = "Addon19";
            this.label22.TextAlign = (ContentAlignment)VD.A(15120);
            this.label22.Visible = VD.A(15124) != 0;
            this.label23.AutoSize = VD.A(15128) != 0;
            this.label23.Location = new Point(VD.A(15132), VD.A(15136));
            this.label23.Name = "label23";
            this.label23.Size = new Size(VD.A(15140), VD.A(15144));
            this.label23.TabIndex = VD.A(15148);
            this.label23.Text = "Addon18";
            this.label23.TextAlign = (ContentAlignment)VD.A(15152);
            this.label23.Visible = VD.A(15156) != 0;
            this.label24.AutoSize = VD.A(15160) != 0;
            this.label24.Location = new Point(VD.A(15164), VD.A(15168));
            this.label24.Name = "label24";
            this.label24.Size = new Size(VD.A(15172), VD.A(15176));
            this.label24.TabIndex = VD.A(15180);
            this.label24.Text = "Addon17";
            this.label24.TextAlign = (ContentAlignment)VD.A(15184);
            this.label24.Visible = VD.A(15188) != 0;
            this.label25.AutoSize = VD.A(15192) != 0;
            this.label25.Location = new Point(VD.A(15196), VD.A(15200));
            this.label25.Name = "label25";
            this.label25.Size = new Size(VD.A(15204), VD.A(15208));
            this.label25.TabIndex = VD.A(15212);
            this.label25.Text = "Addon16";
            this.label25.TextAlign = (ContentAlignment)VD.A(15216);
            this.label25.Visible = VD.A(15220) != 0;
            this.label26.AutoSize = VD.A(15224) != 0;
            this.label26.Location = new Point(VD.A(15228), VD.A(15232));
            this.label26.Name = "label26";
            this.label26.Size = new Size(VD.A(15236), VD.A(15240));
            this.label26.TabIndex = VD.A(15244);
            this.label26.Text = "Addon15";
            this.label26.TextAlign = (ContentAlignment)VD.A(15248);
            this.label26.Visible = VD.A(15252) != 0;
            this.label27.AutoSize = VD.A(15256) != 0;
            this.label27.Location = new Point(VD.A(15260), VD.A(15264));
            this.label27.Name = "label27";
            this.label27.Size = new Size(VD.A(15268), VD.A(15272));
            this.label27.TabIndex = VD.A(15276);
            this.label27.Text = "Addon14";
            this.label27.TextAlign = (ContentAlignment)VD.A(15280);
            this.label27.Visible = VD.A(15284) != 0;
            this.label28.AutoSize = VD.A(15288) != 0;
            this.label28.Location = new Point(VD.A(15292), VD.A(15296));
            this.label28.Name = "label28";
            this.label28.Size = new Size(VD.A(15300), VD.A(15304));
            this.label28.TabIndex = VD.A(15308);
            this.label28.Text = "Addon13";
            this.label28.TextAlign = (ContentAlignment)VD.A(15312);
            this.label28.Visible = VD.A(15316) != 0;
            this.label29.AutoSize = VD.A(15320) != 0;
            this.label29.Location = new Point(VD.A(15324), VD.A(15328));
            this.label29.Name = "label29";
            this.label29.Size = new Size(VD.A(15332), VD.A(15336));
            this.label29.TabIndex = VD.A(15340);
            this.label29.Text = "Addon12";
            this.label29.TextAlign = (ContentAlignment)VD.A(15344);
            this.label29.Visible = VD.A(15348) != 0;
            this.label30.AutoSize = VD.A(15352) != 0;
            this.label30.Location = new Point(VD.A(15356), VD.A(15360));
            this.label30.Name = "label30";
            this.label30.Size = new Size(VD.A(15364), VD.A(15368));
            this.label30.TabIndex = VD.A(15372);
            this.label30.Text = "Addon11";
            this.label30.TextAlign = (ContentAlignment)VD.A(15376);
            this.label30.Visible = VD.A(15380) != 0;
            this.label31.AutoSize = VD.A(15384) != 0;
            this.label31.Location = new Point(VD.A(15388), VD.A(15392));
            this.label31.Name = "label31";
            this.label31.Size = new Size(VD.A(15396), VD.A(15400));
            this.label31.TabIndex = VD.A(15404);
            this.label31.Text = "Addon10";
            this.label31.TextAlign = (ContentAlignment)VD.A(15408);
            this.label31.Visible = VD.A(15412) != 0;
            this.label32.AutoSize = VD.A(15416) != 0;
            this.label32.Location = new Point(VD.A(15420), VD.A(15424));
            this.label32.Name = "label32";
            this.label32.Size = new Size(VD.A(15428), VD.A(15432));
            this.label32.TabIndex = VD.A(15436);
            this.label32.Text = "Addon9";
            this.label32.TextAlign = (ContentAlignment)VD.A(15440);
            this.label32.Visible = VD.A(15444) != 0;
            this.label33.AutoSize = VD.A(15448) != 0;
            this.label33.Location = new Point(VD.A(15452), VD.A(15456));
            this.label33.Name = "label33";
            this.label33.Size = new Size(VD.A(15460), VD.A(15464));
            this.label33.TabIndex = VD.A(15468);
            this.label33.Text = "Addon8";
            this.label33.TextAlign = (ContentAlignment)VD.A(15472);
            this.label33.Visible = VD.A(15476) != 0;
            this.label34.AutoSize = VD.A(15480) != 0;
            this.label34.Location = new Point(VD.A(15484), VD.A(15488));
            this.label34.Name = "label34";
            this.label34.Size = new Size(VD.A(15492), VD.A(15496));
            this.label34.TabIndex = VD.A(15500);
            this.label34.Text = "Addon7";
            this.label34.TextAlign = (ContentAlignment)VD.A(15504);
            this.label34.Visible = VD.A(15508) != 0;
            this.label35.AutoSize = VD.A(15512) != 0;
            this.label35.Location = new Point(VD.A(15516), VD.A(15520));
            this.label35.Name = "label35";
            this.label35.Size = new Size(VD.A(15524), VD.A(15528));
            this.label35.TabIndex = VD.A(15532);
            this.label35.Text = "Addon6";
            this.label35.TextAlign = (ContentAlignment)VD.A(15536);
            this.label35.Visible = VD.A(15540) != 0;
            this.label36.AutoSize = VD.A(15544) != 0;
            this.label36.Location = new Point(VD.A(15548), VD.A(15552));
            this.label36.Name = "label36";
            this.label36.Size = new Size(VD.A(15556), VD.A(15560));
            this.label36.TabIndex = VD.A(15564);
            this.label36.Text = "Addon5";
            this.label36.TextAlign = (ContentAlignment)VD.A(15568);
            this.label36.Visible = VD.A(15572) != 0;
            this.label37.AutoSize = VD.A(15576) != 0;
            this.label37.Location = new Point(VD.A(15580), VD.A(15584));
            this.label37.Name = "label37";
            this.label37.Size = new Size(VD.A(15588), VD.A(15592));
            this.label37.TabIndex = VD.A(15596);
            this.label37.Text = "Addon4";
            this.label37.TextAlign = (ContentAlignment)VD.A(15600);
            this.label37.Visible = VD.A(15604) != 0;
            this.label38.AutoSize = VD.A(15608) != 0;
            this.label38.Location = new Point(VD.A(15612), VD.A(15616));
            this.label38.Name = "label38";
            this.label38.Size = new Size(VD.A(15620), VD.A(15624));
            this.label38.TabIndex = VD.A(15628);
            this.label38.Text = "Addon3";
            this.label38.TextAlign = (ContentAlignment)VD.A(15632);
            this.label38.Visible = VD.A(15636) != 0;
            this.label39.AutoSize = VD.A(15640) != 0;
            this.label39.Location = new Point(VD.A(15644), VD.A(15648));
            this.label39.Name = "label39";
            this.label39.Size = new Size(VD.A(15652), VD.A(15656));
            this.label39.TabIndex = VD.A(15660);
            this.label39.Text = "Addon2";
            this.label39.TextAlign = (ContentAlignment)VD.A(15664);
            this.label39.Visible = VD.A(15668) != 0;
            this.label40.AutoSize = VD.A(15672) != 0;
            SS.A(this.label40, TS.A());
            this.label40.Location = new Point(VD.A(15676), VD.A(15680));
            this.label40.Name = "label40";
            this.label40.Size = new Size(VD.A(15684), VD.A(15688));
            this.label40.TabIndex = VD.A(15692);
            this.label40.Text = "Addon1";
            this.label40.TextAlign = (ContentAlignment)VD.A(15696);
            this.label40.Visible = VD.A(15700) != 0;
            this.oldVersionTitle.AutoSize = VD.A(15704) != 0;
            this.oldVersionTitle.Location = new Point(VD.A(15708), VD.A(15712));
            this.oldVersionTitle.Name = "oldVersionTitle";
            this.oldVersionTitle.Size = new Size(VD.A(15716), VD.A(15720));
            this.oldVersionTitle.TabIndex = VD.A(15724);
            this.oldVersionTitle.Text = "Bereits installierte Version";
            this.oldVersionTitle.TextAlign = (ContentAlignment)VD.A(15728);
            this.newVersionTitle.AutoSize = VD.A(15732) != 0;
            this.newVersionTitle.Location = new Point(VD.A(15736), VD.A(15740));
            this.newVersionTitle.Name = "newVersionTitle";
            this.newVersionTitle.Size = new Size(VD.A(15744), VD.A(15748));
            this.newVersionTitle.TabIndex = VD.A(15752);
            this.newVersionTitle.Text = "Aktuelle Version";
            this.newVersionTitle.TextAlign = (ContentAlignment)VD.A(15756);
            this.userconfigResetButton.Location = new Point(VD.A(15760), VD.A(15764));
            this.userconfigResetButton.Name = "UserconfigResetButton";
            this.userconfigResetButton.Size = new Size(VD.A(15768), VD.A(15772));
            this.userconfigResetButton.TabIndex = VD.A(15776);
            this.userconfigResetButton.Text = "Werkseinstellungen";
            WQ.A(this.userconfigResetButton, VD.A(15780) != 0);
            this.userconfigResetButton.Click += new EventHandler(this.ResetButton_Click);
            this.declarationLabel.AutoSize = VD.A(15784) != 0;
            this.declarationLabel.Location = new Point(VD.A(15788), VD.A(15792));
            this.declarationLabel.Name = "declarationLabel";
            this.declarationLabel.Size = new Size(VD.A(15796), VD.A(15800));
            this.declarationLabel.TabIndex = VD.A(15804);
            this.declarationLabel.Text = "D = Downloadgröße, K = Kopiergröße";
            this.AutoScaleDimensions = new SizeF(VD.atu(15808), VD.atu(15812));
            this.AutoScaleMode = (AutoScaleMode)VD.A(15816);
            this.ClientSize = new Size(VD.A(15820), VD.A(15824));
            this.Controls.Add(this.declarationLabel);
            this.Controls.Add(this.userconfigResetButton);
            this.Controls.Add(this.newVersionTitle);
            this.Controls.Add(this.oldVersionTitle);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.label63);
            this.Controls.Add(this.label64);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.label66);
            this.Controls.Add(this.label67);
            this.Controls.Add(this.label68);
            this.Controls.Add(this.label69);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.label71);
            this.Controls.Add(this.label72);
            this.Controls.Add(this.label73);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.label75);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.label77);
            this.Controls.Add(this.label78);
            this.Controls.Add(this.label79);
            this.Controls.Add(this.label80);
            this.Controls.Add(this.label81);
            this.Controls.Add(this.label82);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.updateSizeButton);
            this.Controls.Add(this.label61);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = VD.A(15828) != 0;
            this.Name = "Form2";
            this.Resizable = VD.A(15832) != 0;
            this.ShadowType = (MetroFormShadowType)VD.A(15836);
            this.Style = (MetroColorStyle)VD.A(15840);
            this.Text = "Versionen";
            this.Load += new EventHandler(this.Form_Load);
            ZP.A(this, new EventHandler(this.FormStateHandler));
            ((ISupportInitialize)this.styleManager).EndInit();
            this.ResumeLayout(VD.A(15844) != 0);
            this.PerformLayout();
        }
        /// <summary>
        /// Invoke target used by CalculateUpdateSizes to write the "0%" start text into one fixed
        /// size label.
        /// </summary>
        private void SetSizeLabelText(string text)
        {
            this.sizeLabels[VD.A(15848)].Text = text;
        }
        private void SetStatusText(string text)
        {
            this.core.StatusLabel.Text = text;
        }
        /// <summary>
        /// Invoke target that moves one label of the total row held in the update button's Tag. It
        /// is only valid after UpdateSizeButton_Click has created that array.
        /// </summary>
        private void SetTotalLabelLocation(Point location)
        {
            ((MetroLabel[])this.updateSizeButton.Tag)[VD.A(15852)].Location = location;
        }
        private void SetUpdateButtonEnabled(bool enabled)
        {
            this.updateSizeButton.Enabled = enabled;
        }
        /// <summary>
        /// Fits every row in parallel, one FitAddonRow call per slot of addonLabels, including
        /// slots whose rows have no item.
        /// </summary>
        private void FitAddonRows()
        {
            int fromInclusive = VD.A(15856);
            int toExclusive = this.addonLabels.Count<MetroLabel>();
            ParallelOptions parallelOptions = new ParallelOptions();
            // The degree of parallelism equals the number of rows, so no row waits for a free
            // worker slot. Each call still waits on Invoke, so the UI thread serializes the actual
            // text changes.
            parallelOptions.MaxDegreeOfParallelism = this.addonLabels.Count<MetroLabel>();
            ParallelLoopResult parallelLoopResult = Parallel.For(fromInclusive, toExclusive, parallelOptions, new Action<int>(this.FitAddonRow));
        }
        private void FitAddonRow(int index)
        {
            // Each column's width is the gap to the next column's X. For example, with the
            // installed column at X 300 and the name at X 20, the name is fitted into 280 pixels.
            // The fitted string comes back from core.FitText and is written through Invoke.
            this.addonLabels[index].Invoke(new Action<string>(delegate(string value)
            {
                this.addonLabels[index].Text = value;
            }), new object[]
            {
                this.core.FitText(this.addonLabels[index], null, this.installedVersionLabels[index].Location.X - this.addonLabels[index].Location.X, VD.A(15868) != 0)
            });
            this.installedVersionLabels[index].Invoke(new Action<string>(delegate(string value)
            {
                this.installedVersionLabels[index].Text = value;
            }), new object[]
            {
                this.core.FitText(this.installedVersionLabels[index], null, this.currentVersionLabels[index].Location.X - this.installedVersionLabels[index].Location.X, VD.A(15880) != 0)
            });
            this.currentVersionLabels[index].Invoke(new Action<string>(delegate(string value)
            {
                this.currentVersionLabels[index].Text = value;
            }), new object[]
            {
                this.core.FitText(this.currentVersionLabels[index], null, this.currentVersionLabels[index].Location.X - this.installedVersionLabels[index].Location.X, VD.A(15892) != 0)
            });
            // If a label's FontSize is Small after fitting, it is moved down by a VD.A offset. The
            // new position is computed on this task and applied through Invoke.
            if (this.addonLabels[index].FontSize == MetroLabelSize.Small)
            {
                this.addonLabels[index].Invoke(new Action<Point>(delegate(Point value)
                {
                    this.addonLabels[index].Location = value;
                }), new object[]
                {
                    new Point(this.addonLabels[index].Location.X, this.addonLabels[index].Location.Y + VD.A(15904))
                });
            }
            if (this.installedVersionLabels[index].FontSize == MetroLabelSize.Small)
            {
                this.installedVersionLabels[index].Invoke(new Action<Point>(delegate(Point value)
                {
                    this.installedVersionLabels[index].Location = value;
                }), new object[]
                {
                    new Point(this.installedVersionLabels[index].Location.X, this.installedVersionLabels[index].Location.Y + VD.A(15916))
                });
            }
            if (this.currentVersionLabels[index].FontSize == MetroLabelSize.Small)
            {
                this.currentVersionLabels[index].Invoke(new Action<Point>(delegate(Point value)
                {
                    this.currentVersionLabels[index].Location = value;
                }), new object[]
                {
                    new Point(this.currentVersionLabels[index].Location.X, this.currentVersionLabels[index].Location.Y + VD.A(15928))
                });
            }
        }
        /// <summary>
        /// The Addons title is fitted into the gap up to the installed-version title's X and
        /// written through SetAddonsTitle on the UI thread.
        /// </summary>
        private void FitAddonsTitle()
        {
            this.label61.Invoke(new Action<string>(this.SetAddonsTitle), new object[]
            {
                this.core.FitText(this.label61, null, this.oldVersionTitle.Location.X - this.label61.Location.X, VD.A(15940) != 0)
            });
        }
        private void SetAddonsTitle(string text)
        {
            this.label61.Text = text;
        }
        private void FitOldVersionTitle()
        {
            this.oldVersionTitle.Invoke(new Action<string>(this.SetOldVersionTitle), new object[]
            {
                this.core.FitText(this.oldVersionTitle, null, this.newVersionTitle.Location.X - this.oldVersionTitle.Location.X, VD.A(15952) != 0)
            });
        }
        private void SetOldVersionTitle(string text)
        {
            this.oldVersionTitle.Text = text;
        }
        private void FitNewVersionTitle()
        {
            this.newVersionTitle.Invoke(new Action<string>(this.SetNewVersionTitle), new object[]
            {
                this.core.FitText(this.newVersionTitle, null, this.newVersionTitle.Location.X - this.oldVersionTitle.Location.X, VD.A(15964) != 0)
            });
        }
        private void SetNewVersionTitle(string text)
        {
            this.newVersionTitle.Text = text;
        }
        /// <summary>
        /// The width is the space from the reset button's right edge to the form's right edge. With
        /// a form width of 600 and the button at X 20 with width 150, FitText gets 430.
        /// </summary>
        private void FitDeclarationLabel()
        {
            this.declarationLabel.Invoke(new Action<string>(this.SetDeclarationText), new object[]
            {
                this.core.FitText(this.declarationLabel, null, this.Size.Width - (this.userconfigResetButton.Location.X + this.userconfigResetButton.Width), VD.A(15976) != 0)
            });
            // The label is re-anchored to the form's bottom-right corner only after the first
            // Invoke has returned, so the position uses the width left by the fitted text.
            this.declarationLabel.Invoke(new Action<Point>(this.SetDeclarationLocation), new object[]
            {
                new Point(this.Size.Width - this.declarationLabel.Width, this.Size.Height - this.declarationLabel.Height)
            });
        }
        private void SetDeclarationText(string text)
        {
            this.declarationLabel.Text = text;
        }
        private void SetDeclarationLocation(Point location)
        {
            this.declarationLabel.Location = location;
        }
        /// <summary>
        /// The buttons are passed as FitText's second argument with a null label, and use their own
        /// full width as the space available.
        /// </summary>
        private void FitUpdateSizeButton()
        {
            this.updateSizeButton.Invoke(new Action<string>(this.SetUpdateSizeButtonText), new object[]
            {
                this.core.FitText(null, this.updateSizeButton, this.updateSizeButton.Size.Width, VD.A(15996) != 0)
            });
        }
        private void SetUpdateSizeButtonText(string text)
        {
            this.updateSizeButton.Text = text;
        }
        private void FitResetButton()
        {
            this.userconfigResetButton.Invoke(new Action<string>(this.SetResetButtonText), new object[]
            {
                this.core.FitText(null, this.userconfigResetButton, this.userconfigResetButton.Size.Width, VD.A(16008) != 0)
            });
        }
        private void SetResetButtonText(string text)
        {
            this.userconfigResetButton.Text = text;
        }
    }
}
