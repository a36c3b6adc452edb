/*
 * Runs the main window of an addon synchronizer. Once shown, it loads the language texts and the
 * saved game and com paths. A first click on Connect then downloads an addon list and one checksum
 * list per addon on a background thread, and fills up to 20 fixed rows, each holding a checkbox, a
 * name, a version and a progress bar. Each parsed addon becomes an Addon in sync.Items and is
 * bound by position to the row at the same index of the four control arrays, which JC_Shown fills
 * before any list is loaded. Install scans and synchronizes the selected addons on a worker
 * thread, while later Connect clicks and Create shortcut build a -mod command line from the
 * selected addons' folders to launch the game or to write a .lnk or .bat file. Background work
 * touches controls only through Invoke, and the SyncManager in sync carries the shared state:
 * texts, configuration, user profile, paths and the addon list.
 */
using IWshRuntimeLibrary;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using File = System.IO.File;

namespace A
{
  /// <summary>
  /// Two buttons act as small state machines keyed on their captions: Connect_Click compares
  /// connectButton's text with Texts[5], and Install_Click compares installButton's text with
  /// Texts[55], Texts[56] and Texts[7], so changing those texts changes what a click does.
  /// </summary>
  public class MainWindow : MetroForm
  {
    /// <summary>
    /// Built in the constructor only after InitializeComponent, because it takes the already
    /// created actionText as the label it reports progress to.
    /// </summary>
    private SyncManager sync;
    /// <summary>
    /// True only once a com folder holding one of the first two ComExecutables has been chosen, or
    /// when a saved ComPath was present on show; while it is false, package addons cannot stay
    /// selected.
    /// </summary>
    private bool comPathSet;
    /// <summary>
    /// Each of the four row arrays has 20 slots, created in the constructor and filled in JC_Shown
    /// so that slot N holds the controls numbered N+1. LoadAddons gives slot N to the Nth addon, so
    /// a list with more than 20 addons stops the program.
    /// </summary>
    private MetroCheckBox[] addonCheckBoxes;
    private MetroLabel[] addonNameLabels;
    private MetroLabel[] addonVersionLabels;
    private MetroProgressBar[] addonProgressBars;
    /// <summary>
    /// Holds the balloon tooltip currently in use; every new warning disposes the previous one
    /// before replacing it.
    /// </summary>
    private ToolTip toolTip;
    /// <summary>
    /// Lock that makes the Contains-then-Add on the shared mods list a single step while
    /// Parallel.For bodies collect folder names.
    /// </summary>
    private object syncRoot;
    private IContainer components;
    private TextBox comPathText;
    private TextBox gamePathText;
    private MetroStyleManager styleManager;
    private MetroStyleExtender styleExtender;
    private MetroButton comSearch;
    private MetroButton gameSearch;
    private MetroLabel comTitle;
    private MetroLabel gameTitle;
    private MetroCheckBox checkBox20;
    private MetroCheckBox checkBox19;
    private MetroCheckBox checkBox18;
    private MetroCheckBox checkBox17;
    private MetroCheckBox checkBox16;
    private MetroCheckBox checkBox15;
    private MetroCheckBox checkBox14;
    private MetroCheckBox checkBox13;
    private MetroCheckBox checkBox12;
    private MetroCheckBox checkBox11;
    private MetroCheckBox checkBox10;
    private MetroCheckBox checkBox9;
    private MetroCheckBox checkBox8;
    private MetroCheckBox checkBox7;
    private MetroCheckBox checkBox6;
    private MetroCheckBox checkBox5;
    private MetroCheckBox checkBox4;
    private MetroCheckBox checkBox3;
    private MetroCheckBox checkBox2;
    /// <summary>
    /// Hidden and disabled at start; LoadAddons makes it visible and a chosen game folder enables
    /// it.
    /// </summary>
    private MetroCheckBox separateInstall;
    private MetroCheckBox checkBox1;
    private MetroLabel addon20Name;
    private MetroLabel addon19Name;
    private MetroLabel addon18Name;
    private MetroLabel addon17Name;
    private MetroLabel addon15Name;
    private MetroLabel addon16Name;
    private MetroLabel addon14Name;
    private MetroLabel addon13Name;
    private MetroLabel addon12Name;
    private MetroLabel addon11Name;
    private MetroLabel addon10Name;
    private MetroLabel addon8Name;
    private MetroLabel addon9Name;
    private MetroLabel addon7Name;
    private MetroLabel addon6Name;
    private MetroLabel addon5Name;
    private MetroLabel addon4Name;
    private MetroLabel addon3Name;
    private MetroLabel addon2Name;
    private MetroLabel addon1Name;
    private MetroProgressBar progressBar20;
    private MetroProgressBar progressBar19;
    private MetroProgressBar progressBar18;
    private MetroProgressBar progressBar17;
    private MetroProgressBar progressBar16;
    private MetroProgressBar progressBar15;
    private MetroProgressBar progressBar14;
    private MetroProgressBar progressBar13;
    private MetroProgressBar progressBar12;
    private MetroProgressBar progressBar11;
    private MetroProgressBar progressBar10;
    private MetroProgressBar progressBar9;
    private MetroProgressBar progressBar8;
    private MetroProgressBar progressBar7;
    private MetroProgressBar progressBar6;
    private MetroProgressBar progressBar5;
    private MetroProgressBar progressBar4;
    private MetroProgressBar progressBar2;
    private MetroProgressBar progressBar3;
    private MetroProgressBar progressBar1;
    private MetroLabel addon20Version;
    private MetroLabel addon19Version;
    private MetroLabel addon18Version;
    private MetroLabel addon17Version;
    private MetroLabel addon16Version;
    private MetroLabel addon15Version;
    private MetroLabel addon14Version;
    private MetroLabel addon13Version;
    private MetroLabel addon12Version;
    private MetroLabel addon11Version;
    private MetroLabel addon10Version;
    private MetroLabel addon9Version;
    private MetroLabel addon8Version;
    private MetroLabel addon7Version;
    private MetroLabel addon6Version;
    private MetroLabel addon5Version;
    private MetroLabel addon4Version;
    private MetroLabel addon3Version;
    private MetroLabel addon2Version;
    private MetroLabel addon1Version;
    /// <summary>
    /// Status line handed to SyncManager; ActionText_Click switches it to a smaller font when its
    /// text reaches restartButton.
    /// </summary>
    private MetroLabel actionText;
    private MetroLabel actionTitle;
    private MetroButton versionsButton;
    /// <summary>
    /// Its caption selects the action: Texts[5] loads the addon list, and once LoadAddons sets
    /// Texts[79], further clicks launch the game.
    /// </summary>
    private MetroButton connectButton;
    /// <summary>
    /// Its caption cycles between start (Texts[7]), pause (Texts[55]), a waiting caption
    /// (Texts[23]) and resume (Texts[56]); see Install_Click.
    /// </summary>
    private MetroButton installButton;
    private MetroButton restartButton;
    private MetroButton createShortcutButton;
    private PictureBox pictureBox;

    /// <summary>
    /// The row arrays and the lock are created before InitializeComponent. The arrays stay empty
    /// until JC_Shown maps the controls into them.
    /// </summary>
    public MainWindow()
    {
      this.addonCheckBoxes = new MetroCheckBox[20];
      this.addonNameLabels = new MetroLabel[20];
      this.addonVersionLabels = new MetroLabel[20];
      this.addonProgressBars = new MetroProgressBar[20];
      this.syncRoot = new object();
      this.InitializeComponent();
      this.sync = new SyncManager(this.actionText);
    }

    /// <summary>
    /// Copies the box state into sync.SeparateInstall; the box's caption is built from FolderSuffix
    /// in JC_Shown.
    /// </summary>
    private void SeparateInstall_CheckedChanged(object sender, EventArgs e)
    {
      if (this.separateInstall.Checked)
      {
        this.sync.SeparateInstall = true;
        return;
      }
      this.sync.SeparateInstall = false;
    }

    /// <summary>
    /// Rebuilds every addon's IsSelected from its checkbox whenever any addon box changes, and
    /// keeps at most one selected addon per nonzero group. For example, if optional addons 1 and 3
    /// share group 50 and 3 is selected, checking 1 selects it, and the inner loop then finds 3
    /// selected in group 50 and unchecks it. Group 0 is exempt, so addons in group 0 never displace
    /// one another.
    /// </summary>
    private void AddonCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        int num = 0;
        while (num < this.sync.Items.Count)
        {
          // The checkbox, not IsSelected, is the source of truth here; IsSelected is rewritten
          // from it for every row on every pass.
          if (this.sync.Items[num].CheckBox.Checked)
          {
            if (this.sync.Items[num].IsPackage)
            {
              // A package addon needs a com folder. Without one, the box is cleared again and the
              // user is warned by a message box and a balloon on the com path field.
              if (this.comPathSet)
              {
                this.sync.Items[num].IsSelected = true;
                int i = 0;
                while (i < this.sync.Items.Count)
                {
                  // Unchecking a group mate here raises this same handler again when the value
                  // changes, so a nested full pass runs before this loop continues; that pass sees
                  // the mate's box already cleared.
                  if (num != i && this.sync.Items[i].Group != 0 && this.sync.Items[i].IsSelected && this.sync.Items[num].Group == this.sync.Items[i].Group)
                  {
                    this.sync.Items[i].IsSelected = false;
                    this.sync.Items[i].CheckBox.Checked = false;
                  }
                  i++;
                }
              }
              else
              {
                this.sync.Items[num].IsSelected = false;
                this.sync.Items[num].CheckBox.Checked = false;
                // Texts[19] and Texts[20] take ComName as {0}. Texts[21] is formatted with the
                // ComExecutables array itself, which string.Format takes as its params array, so
                // the array's elements fill {0}, {1} and so on.
                MessageBox.Show(string.Format(this.sync.Texts[19], this.sync.CurrentConfig.ComName));
                ToolTip toolTipForm = new ToolTip();
                toolTipForm.IsBalloon = true;
                toolTipForm.UseAnimation = true;
                toolTipForm.ToolTipIcon = ToolTipIcon.Warning;
                toolTipForm.ToolTipTitle = string.Format(this.sync.Texts[20], this.sync.CurrentConfig.ComName);
                // The balloon stays up for 15000 ms, which matches the duration passed to Show
                // below.
                toolTipForm.AutoPopDelay = 15000;
                // Disposing the old tooltip first keeps only one warning balloon alive at a time.
                this.toolTip?.Dispose();
                this.toolTip = toolTipForm;
                this.toolTip.SetToolTip(this.comPathText, string.Format(this.sync.Texts[21], this.sync.CurrentConfig.ComExecutables));
                this.toolTip.Show(string.Format(this.sync.Texts[21], this.sync.CurrentConfig.ComExecutables), this.comPathText, 15000);
              }
            }
            else
            {
              // A non-package addon needs no com folder, so it is selected at once and the same
              // group rule applies as for packages.
              this.sync.Items[num].IsSelected = true;
              int j = 0;
              while (j < this.sync.Items.Count)
              {
                if (num != j && this.sync.Items[j].Group != 0 && this.sync.Items[j].IsSelected && this.sync.Items[num].Group == this.sync.Items[j].Group)
                {
                  this.sync.Items[j].IsSelected = false;
                  this.sync.Items[j].CheckBox.Checked = false;
                }
                j++;
              }
            }
          }
          else
          {
            // Unchecking only drops this addon's own selection; the group rule acts only when a
            // box is checked.
            this.sync.Items[num].IsSelected = false;
          }
          num++;
        }
      }
      catch (Exception ex)
      {
        // Shows the exception text with a fixed tag and then rethrows it, so the error still
        // reaches WinForms' own handling; the other handlers follow the same pattern.
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#2:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Shows the Texts[52] warning balloon only over a box that is checked but disabled. Such boxes
    /// include the rows of required addons, which InstallAddons leaves disabled after an install.
    /// </summary>
    private void AddonCheckBox_MouseEnter(object sender, EventArgs e)
    {
      try
      {
        // The handler is attached only to the 20 addon checkboxes in JC_Shown, and each of them is
        // cast to the base CheckBox here.
        CheckBox checkBox = sender as CheckBox;
        if (checkBox.Checked)
        {
          if (!checkBox.Enabled)
          {
            ToolTip toolTipForm = new ToolTip();
            toolTipForm.IsBalloon = true;
            toolTipForm.UseAnimation = true;
            toolTipForm.ToolTipIcon = ToolTipIcon.Warning;
            toolTipForm.AutoPopDelay = 15000;
            toolTipForm.UseFading = true;
            this.toolTip?.Dispose();
            this.toolTip = toolTipForm;
            // Show is called directly with a 15000 ms duration instead of SetToolTip, so the
            // balloon appears at once, anchored to the hovered box.
            this.toolTip.Show(this.sync.Texts[52], checkBox, 15000);
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#3:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Clears the texts of the current balloon without disposing it; the next warning disposes it
    /// before creating a new one.
    /// </summary>
    private void AddonCheckBox_MouseLeave(object sender, EventArgs e)
    {
      try
      {
        if (this.toolTip != null)
        {
          // The null check is needed because no tooltip exists until the first warning has been
          // shown.
          this.toolTip.RemoveAll();
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#4:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Lets the user pick the game folder. On OK, the path is saved to the profile and pushed into
    /// sync before any check runs, so a folder lacking the game files is still kept. The buttons
    /// are then enabled or disabled according to the checks below.
    /// </summary>
    private void GameSearch_Click(object sender, EventArgs e)
    {
      try
      {
        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        folderBrowserDialog.Description = string.Format(this.sync.Texts[28], this.sync.CurrentConfig.GameName);
        string text = this.sync.UserProfile.SelectedGamePath;
        // A saved path that is empty or no longer exists falls back to the drive root, so the
        // dialog always opens at a valid folder.
        if (text != string.Empty && Directory.Exists(text))
        {
          folderBrowserDialog.SelectedPath = text;
        }
        else
        {
          folderBrowserDialog.SelectedPath = "C:\\";
        }
        // Captured before the dialog opens so that OnGameDirectoryChanged runs only on a real
        // change, compared ignoring case.
        string previousPath = this.gamePathText.Text;
        DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
        if (dialogResult == DialogResult.OK)
        {
          this.sync.UserProfile.SelectedGamePath = folderBrowserDialog.SelectedPath;
          this.sync.UserProfile.Save();
          this.sync.GameDirectory = folderBrowserDialog.SelectedPath;
          this.gamePathText.Text = folderBrowserDialog.SelectedPath;
          // Walks PrimaryEntries in order. For each file present, it probes write access and
          // enables Connect and, unless NoShortcut is set, Create shortcut. The first missing file
          // disables both buttons and ends the walk. For example, with entries [a, b] where a
          // exists and b does not, a enables the buttons and b then disables them.
          int num = 0;
          while (num < this.sync.CurrentConfig.PrimaryEntries.Length)
          {
            if (File.Exists(this.sync.GameDirectory + "\\" + this.sync.CurrentConfig.PrimaryEntries[num]))
            {
              try
              {
                // The probe file is created and deleted at once; any IO or permission error jumps
                // to the catch, which shows Texts[25] and leaves the buttons as they were for that
                // entry.
                File.WriteAllText(this.sync.GameDirectory + "\\JustSyncArmATest.txt", string.Empty);
                File.Delete(this.sync.GameDirectory + "\\JustSyncArmATest.txt");
                if (!this.sync.CurrentConfig.NoShortcut)
                {
                  this.createShortcutButton.Enabled = true;
                }
                this.connectButton.Enabled = true;
              }
              catch
              {
                MessageBox.Show(this.sync.Texts[25]);
              }
              num++;
              continue;
            }
            // Reached only for a missing entry; the break means later entries are not checked at
            // all.
            this.createShortcutButton.Enabled = false;
            this.connectButton.Enabled = false;
            break;
          }
          // These three controls are enabled whatever the entry check found, so install and the
          // separate-install option are available even for a folder without the game files.
          this.installButton.Enabled = true;
          this.separateInstall.Enabled = true;
          this.versionsButton.Enabled = true;
          if (!string.Equals(previousPath, this.gamePathText.Text, StringComparison.OrdinalIgnoreCase))
          {
            // Passes false; the notification is skipped when the user picks the same folder again.
            this.sync.OnGameDirectoryChanged(false);
          }
        }
        folderBrowserDialog.Dispose();
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#5:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Accepts a com folder only if it contains the first or the second ComExecutables file.
    /// Because the || short-circuits, index 1 is read only when the file at index 0 is absent, but
    /// the array must still hold two entries for that case. On success, the path goes to the
    /// profile, sync.ComPath and comPathSet; on failure, the field is cleared and the same warnings
    /// as in AddonCheckBox_CheckedChanged appear.
    /// </summary>
    private void ComSearch_Click(object sender, EventArgs e)
    {
      try
      {
        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        folderBrowserDialog.Description = string.Format(this.sync.Texts[22], this.sync.CurrentConfig.ComName);
        string text = this.sync.UserProfile.SelectedComPath;
        if (text != string.Empty && Directory.Exists(text))
        {
          folderBrowserDialog.SelectedPath = text;
        }
        else
        {
          folderBrowserDialog.SelectedPath = "C:\\";
        }
        DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
        if (dialogResult == DialogResult.OK)
        {
          string selectedPath = folderBrowserDialog.SelectedPath;
          // The text box shows the choice before it is validated, and the failure branch clears it
          // again.
          this.comPathText.Text = selectedPath;
          if (File.Exists(selectedPath + "\\" + this.sync.CurrentConfig.ComExecutables[0]) || File.Exists(selectedPath + "\\" + this.sync.CurrentConfig.ComExecutables[1]))
          {
            this.sync.UserProfile.SelectedComPath = selectedPath;
            this.sync.UserProfile.Save();
            // From now on, AddonCheckBox_CheckedChanged accepts package addons.
            this.comPathSet = true;
            this.installButton.Enabled = true;
            this.sync.ComPath = selectedPath;
          }
          else
          {
            // Package boxes that are already checked stay checked until the next change to any
            // addon box, which rebuilds all selections and then clears them.
            this.comPathSet = false;
            this.installButton.Enabled = false;
            this.comPathText.Text = string.Empty;
            MessageBox.Show(string.Format(this.sync.Texts[19], this.sync.CurrentConfig.ComName));
            ToolTip toolTipForm = new ToolTip();
            toolTipForm.IsBalloon = true;
            toolTipForm.UseAnimation = true;
            toolTipForm.ToolTipIcon = ToolTipIcon.Warning;
            toolTipForm.ToolTipTitle = string.Format(this.sync.Texts[20], this.sync.CurrentConfig.ComName);
            toolTipForm.AutoPopDelay = 15000;
            this.toolTip?.Dispose();
            this.toolTip = toolTipForm;
            this.toolTip.SetToolTip(this.comPathText, string.Format(this.sync.Texts[21], this.sync.CurrentConfig.ComExecutables));
            this.toolTip.Show(string.Format(this.sync.Texts[21], this.sync.CurrentConfig.ComExecutables), this.comPathText, 15000);
          }
        }
        folderBrowserDialog.Dispose();
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#6:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Opens VersionsDialog over the shared SyncManager as a topmost modal window; any exception
    /// from it is swallowed, so a failure shows nothing.
    /// </summary>
    private void Versions_Click(object sender, EventArgs e)
    {
      try
      {
        VersionsDialog versionsDialog = new VersionsDialog(this.sync);
        versionsDialog.MinimizeBox = false;
        versionsDialog.TopMost = true;
        DialogResult dialogResult = versionsDialog.ShowDialog();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Positions the buttons by hand from the form Size. Install sits 20 px from the right edge and
    /// 10 px from the bottom; shortcut and connect chain leftwards with 20 px gaps, and versions
    /// and restart form a second row 50 px higher. For example, with a 1200x735 form, install
    /// (177x23) lands at X = 1200-177-20 = 1003 and Y = 735-23-10 = 702.
    /// </summary>
    private void JC_Resize(object sender, EventArgs e)
    {
      try
      {
        this.installButton.Location = new Point(this.Size.Width - this.installButton.Width - 20, this.Size.Height - this.installButton.Height - 10);
        // Each button in a chain is placed from the X of the button to its right, so the
        // statements must stay in this order.
        this.createShortcutButton.Location = new Point(this.installButton.Location.X - this.createShortcutButton.Width - 20, this.Size.Height - this.createShortcutButton.Height - 10);
        this.connectButton.Location = new Point(this.createShortcutButton.Location.X - this.connectButton.Width - 20, this.Size.Height - this.connectButton.Height - 10);
        this.versionsButton.Location = new Point(this.Size.Width - this.versionsButton.Width - 20, this.Size.Height - this.versionsButton.Height - 50);
        this.restartButton.Location = new Point(this.versionsButton.Location.X - this.restartButton.Width - 20, this.Size.Height - this.restartButton.Height - 50);
        this.actionTitle.Location = new Point(20, this.Size.Height - this.actionTitle.Height - 50);
        // Subtracting only its own height puts the status line flush with the bottom edge of the
        // form.
        this.actionText.Location = new Point(20, this.Size.Height - this.actionText.Height);
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#8:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Environment.Exit ends the whole process, including the foreground threads started with new
    /// Thread for loading or installing, which would otherwise keep it alive after the window
    /// closes.
    /// </summary>
    private void JC_FormClosed(object sender, FormClosedEventArgs e)
    {
      try
      {
        Environment.Exit(0);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Sets the form height while keeping the width at no less than 1100 px. If the window then
    /// reaches below the primary working area, it moves to Y = (working height - form height) / 2.
    /// For example, with a 1040 px working area and a 700 px form, any Y above 340 becomes 170.
    /// Size and Location are read on the calling thread, but the writes go through Invoke because
    /// LoadAddons calls this from its worker thread.
    /// </summary>
    private void ResizeHeight(int height)
    {
      try
      {
        if (this.Size.Width < 1100)
        {
          this.Invoke(new Action<Size>(size => this.Size = size), new object[] { new Size(1100, height) });
        }
        else
        {
          this.Invoke(new Action<Size>(size => this.Size = size), new object[] { new Size(this.Size.Width, height) });
        }
        Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
        // A form taller than the working area is never moved, since no Y would make it fit.
        if (workingArea.Height > this.Size.Height)
        {
          if (this.Location.Y > Screen.PrimaryScreen.WorkingArea.Height - this.Size.Height)
          {
            this.Invoke(new Action<Point>(location => this.Location = location), new object[] { new Point(this.Location.X, (Screen.PrimaryScreen.WorkingArea.Height - this.Size.Height) / 2) });
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#10:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Runs on the thread that Connect_Click starts. It parses the downloaded list into sync.Items
    /// and sizes the window, then runs three Parallel.For phases in order: ShowAddon for each
    /// addon, DownloadChecksums limited by ThreadCount, and ParseChecksums. Each phase returns only
    /// after all its iterations have finished. It then switches Connect to its launch caption,
    /// loads the update cache, locks package addons when no com path is set, and re-enables the
    /// path controls.
    /// </summary>
    private void LoadAddons()
    {
      string text = this.sync.DownloadAddonList();
      // 575 px is the base height, and each addon header adds 25 px; for example, 6 addons give
      // 575 + 150 = 725.
      int height = 575;
      // Each record is five lines: a header starting with "addon", a preselected flag at i+1, a
      // string at i+2, a group number at i+3 and a string at i+4. The strings at i+2 and i+4 go to
      // the Addon constructor around the header itself.
      string[] array = text.Split(new char[]
      {
        '\n'
      });
      int i = 0;
      while (i < array.Length)
      {
        // Splitting on LF alone leaves the CR of CRLF lists at the end of each line; this strips
        // it so the "+" and other suffixes are seen correctly.
        array[i] = array[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
        if (array[i].StartsWith("addon", StringComparison.CurrentCultureIgnoreCase))
        {
          bool optional = false;
          bool preselected = false;
          // The new addon takes the next free row, and its group defaults to that index, so each
          // addon forms its own group unless the list says otherwise.
          int index = this.sync.Items.Count;
          int group = index;
          height += 25;
          // A trailing "+" marks an optional addon. The "+" is stripped, the flag is set and the
          // group is forced to 50. Its flag and group lines are not parsed, so an optional addon
          // is never preselected here.
          if (array[i].EndsWith("+"))
          {
            array[i] = array[i].Remove(array[i].Length - 1, 1);
            optional = true;
            group = 50;
          }
          // Rejects the list when this would be a 21st addon, when fewer than four lines follow
          // the header, or when the line at i+1 or i+4 is itself a header, which catches a record
          // cut short.
          if (index >= this.addonCheckBoxes.Length || array.Length - 1 < i + 4 || array[i + 1].StartsWith("addon", StringComparison.CurrentCultureIgnoreCase) || array[i + 4].StartsWith("addon", StringComparison.CurrentCultureIgnoreCase))
          {
            this.sync.ShowMessage(this.sync.Texts[29], MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            // Environment.Exit does not return, so the Add below never runs with an index beyond
            // the 20 slots.
            Environment.Exit(-1);
          }
          else if (!optional)
          {
            // TryParse leaves preselected false on unreadable text and sets group to 0, which
            // makes the addon exempt from the one-per-group rule. For example, "true" at i+1 and
            // "3" at i+3 give a preselected addon in group 3.
            bool.TryParse(array[i + 1], out preselected);
            int.TryParse(array[i + 3], out group);
          }
          // The loop moves on one line at a time; the data lines are passed over because none of
          // them starts with "addon".
          this.sync.Items.Add(new Addon(this.sync, this.addonCheckBoxes[index], this.addonNameLabels[index], this.addonVersionLabels[index], this.addonProgressBars[index], array[i + 2], array[i], array[i + 4], optional, preselected, group));
        }
        i++;
      }
      this.ResizeHeight(height);
      // Connect_Click disabled the whole form before starting this thread; the form is re-enabled
      // here, before any row is shown.
      this.Invoke(new Action<bool>(value => this.Enabled = value), new object[] { true });
      this.separateInstall.Invoke(new Action<bool>(value => this.separateInstall.Visible = value), new object[] { true });
      ParallelOptions showOptions = new ParallelOptions();
      // MaxDegreeOfParallelism accepts only -1 or a positive value, so an addon list with no
      // entries throws here.
      showOptions.MaxDegreeOfParallelism = this.sync.Items.Count;
      Parallel.For(0, this.sync.Items.Count, showOptions, new Action<int>(this.ShowAddon));
      // The degree is the smaller of ThreadCount and the addon count: with 5 addons and a
      // ThreadCount of 8 it is 5, and with 12 addons it is 8. The starting value of 2 is
      // overwritten on every path.
      int degree = 2;
      if (this.sync.CurrentConfig.ThreadCount > this.sync.Items.Count)
      {
        degree = this.sync.Items.Count;
      }
      else
      {
        degree = this.sync.CurrentConfig.ThreadCount;
      }
      ParallelOptions downloadOptions = new ParallelOptions();
      downloadOptions.MaxDegreeOfParallelism = degree;
      // Every download finishes before parsing starts, because ParseChecksums reads the MD5.txt
      // that each download extracts.
      Parallel.For(0, this.sync.Items.Count, downloadOptions, new Action<int>(this.DownloadChecksums));
      ParallelOptions parseOptions = new ParallelOptions();
      parseOptions.MaxDegreeOfParallelism = this.sync.Items.Count;
      Parallel.For(0, this.sync.Items.Count, parseOptions, new Action<int>(this.ParseChecksums));
      // From here on, connectButton no longer shows Texts[5], so the next click on it launches the
      // game instead of reloading.
      this.connectButton.Invoke(new Action<string>(value => this.connectButton.Text = value), new object[] { this.sync.Texts[79] });
      // Returns at once; the refitting runs on separate tasks.
      this.UpdateLayoutTexts();
      this.sync.LoadUpdateCache();
      // Without a com path, every package addon is unchecked, disabled and announced by its own
      // message box, so two package addons give two boxes. Checking the box through Invoke raises
      // the change handler on the UI thread.
      int num4 = 0;
      while (num4 < this.sync.Items.Count)
      {
        if (this.sync.Items[num4].IsPackage && !this.comPathSet)
        {
          this.sync.Items[num4].IsSelected = false;
          MetroCheckBox checkBox = this.sync.Items[num4].CheckBox;
          checkBox.Invoke(new Action<bool>(value => checkBox.Checked = value), new object[] { false });
          checkBox.Invoke(new Action<bool>(value => checkBox.Enabled = value), new object[] { false });
          MessageBox.Show(string.Format(this.sync.Texts[19], this.sync.CurrentConfig.ComName));
        }
        num4++;
      }
      this.actionText.Invoke(new Action<string>(value => this.actionText.Text = value), new object[] { this.sync.Texts[1] });
      this.gameSearch.Invoke(new Action<bool>(value => this.gameSearch.Enabled = value), new object[] { true });
      this.comSearch.Invoke(new Action<bool>(value => this.comSearch.Enabled = value), new object[] { true });
      this.gamePathText.Invoke(new Action<bool>(value => this.gamePathText.Enabled = value), new object[] { true });
      this.comPathText.Invoke(new Action<bool>(value => this.comPathText.Enabled = value), new object[] { true });
      // GameDirectory was set by JC_Shown or GameSearch_Click; when it is empty, install,
      // versions, launch and shortcut all stay disabled.
      if (this.sync.GameDirectory.Length > 0)
      {
        this.installButton.Invoke(new Action<bool>(value => this.installButton.Enabled = value), new object[] { true });
        this.separateInstall.Invoke(new Action<bool>(value => this.separateInstall.Enabled = value), new object[] { true });
        this.versionsButton.Invoke(new Action<bool>(value => this.versionsButton.Enabled = value), new object[] { true });
        // Unlike GameSearch_Click, this check does not probe write access and needs every
        // PrimaryEntries file; Connect and shortcut are enabled only when all of them exist.
        bool gameFilesFound = true;
        int num5 = 0;
        while (num5 < this.sync.CurrentConfig.PrimaryEntries.Length)
        {
          if (!File.Exists(this.sync.GameDirectory + "\\" + this.sync.CurrentConfig.PrimaryEntries[num5]))
          {
            gameFilesFound = false;
            break;
          }
          num5++;
        }
        if (gameFilesFound)
        {
          this.connectButton.Invoke(new Action<bool>(value => this.connectButton.Enabled = value), new object[] { true });
          if (!this.sync.CurrentConfig.NoShortcut)
          {
            this.createShortcutButton.Invoke(new Action<bool>(value => this.createShortcutButton.Enabled = value), new object[] { true });
          }
        }
      }
      // Refits the captions again now that every control has reached its final enabled state and
      // text.
      this.UpdateLayoutTexts();
    }

    /// <summary>
    /// On the first click (caption Texts[5]), it wipes and recreates the temp work folder and loads
    /// the addons on a new thread with the form disabled. Later clicks launch the game. When
    /// sync.HasWriteAccess is true, the user must first confirm Texts[33], whose default button is
    /// No; when it is false, the launch goes ahead without asking.
    /// </summary>
    private void Connect_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.Equals(this.connectButton.Text, this.sync.Texts[5]))
        {
          this.connectButton.Enabled = false;
          this.Enabled = false;
          // ParseChecksums treats any MD5.txt it finds as this run's list, so the old folder tree
          // is removed before new lists are downloaded.
          if (Directory.Exists(this.sync.TempPath + "JustSyncArmA"))
          {
            Directory.Delete(this.sync.TempPath + "JustSyncArmA", true);
          }
          Directory.CreateDirectory(this.sync.TempPath + "JustSyncArmA");
          // LoadAddons runs on a plain thread; JC_FormClosed's Environment.Exit is what stops it
          // if the window closes early.
          new Thread(new ThreadStart(this.LoadAddons)).Start();
        }
        else if (!this.sync.HasWriteAccess || MessageBox.Show(this, this.sync.Texts[33], string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          // The dialog's fields are set before it is shown; isvalid starts false, so a dialog that
          // is closed without confirming launches nothing.
          GameStartDialog startDialog = new GameStartDialog(this.sync);
          startDialog.MinimizeBox = false;
          startDialog.TopMost = true;
          startDialog.isvalid = false;
          startDialog.UserSelectedArmADir = true;
          if (this.sync.CurrentConfig.SecondaryEntries == null)
          {
            startDialog.ArmAModUsed = false;
          }
          else
          {
            startDialog.ArmAModUsed = true;
          }
          // The dialog appears only when SecondaryEntries exist or custom parameters are allowed;
          // otherwise isvalid is set directly and the game starts with no dialog.
          if (this.sync.CurrentConfig.SecondaryEntries != null || this.sync.CurrentConfig.AllowCustomParameters)
          {
            DialogResult dialogResult = startDialog.ShowDialog();
          }
          else
          {
            startDialog.isvalid = true;
          }
          if (startDialog.isvalid)
          {
            List<string> mods = new List<string>();
            string text = string.Empty;
            // The profile's SelectedEntry is added with a trailing space only when the dialog
            // reports custom text and the entry is not empty.
            if (startDialog.CustomTextUsed)
            {
              if (this.sync.UserProfile.SelectedEntry.Length > 0)
              {
                text = this.sync.UserProfile.SelectedEntry + " ";
              }
            }
            // num counts the path segments in BetaFolders as one plus each backslash, and chooses
            // the executable's folder below. With no backslash, the whole of BetaFolders with ";"
            // removed is the subfolder; with one or more backslashes, only the part before the
            // first one is used. For example, "beta;" gives GameDirectory\beta\exe.
            int num = 1;
            int num2 = 0;
            while (num2 < this.sync.CurrentConfig.BetaFolders.Length)
            {
              char c = this.sync.CurrentConfig.BetaFolders[num2];
              if (c == '\\')
              {
                num++;
              }
              num2++;
            }
            // The mod names are appended straight after BetaFolders, each followed by ";", inside
            // a double quote that is closed after the loop. For example, "beta;" with mods @a and
            // @b gives "-mod=beta;@a;@b;".
            string text2 = this.sync.CurrentConfig.LaunchOptions + " " + text + "\"-mod=" + this.sync.CurrentConfig.BetaFolders;
            // With SecondaryEntries configured, the profile's SelectedModPath and the fixed
            // ";EXPANSION;ca;" segment come before BetaFolders.
            if (startDialog.ArmAModUsed)
            {
              text2 = string.Concat(new string[]
              {
                this.sync.CurrentConfig.LaunchOptions,
                " ",
                text,
                "\"-mod=",
                this.sync.UserProfile.SelectedModPath,
                ";EXPANSION;ca;",
                this.sync.CurrentConfig.BetaFolders
              });
            }
            // Collects the distinct folder names starting with "@" from each selected addon's
            // ModFolders. Addons are taken one after another, but the folders within one addon are
            // scanned in parallel, so their order inside that addon's run is not fixed.
            int addonIndex = 0;
            while (addonIndex < this.sync.Items.Count)
            {
              if (this.sync.Items[addonIndex].IsSelected && this.sync.Items[addonIndex].ModFolders.Count > 0)
              {
                Addon addon = this.sync.Items[addonIndex];
                ParallelOptions options = new ParallelOptions();
                options.MaxDegreeOfParallelism = addon.ModFolders.Count;
                Parallel.For(0, addon.ModFolders.Count, options, delegate(int folderIndex)
                {
                  if (addon.ModFolders[folderIndex].GetModName().StartsWith("@"))
                  {
                    lock (this.syncRoot)
                    {
                      if (!mods.Contains(addon.ModFolders[folderIndex].GetModName()))
                      {
                        mods.Add(addon.ModFolders[folderIndex].GetModName());
                      }
                    }
                  }
                });
              }
              addonIndex++;
            }
            int num3 = 0;
            while (num3 < mods.Count)
            {
              text2 = text2 + mods[num3] + ";";
              num3++;
            }
            text2 += "\"";
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            // num starts at 1, so one of the first two branches always sets FileName from the
            // BetaFolders rule described above.
            if (num == 1)
            {
              processStartInfo.FileName = string.Concat(new string[]
              {
                this.sync.GameDirectory,
                "\\",
                this.sync.CurrentConfig.BetaFolders.Replace(";", string.Empty),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0]
              });
            }
            else if (num > 1)
            {
              processStartInfo.FileName = string.Concat(new string[]
              {
                this.sync.GameDirectory,
                "\\",
                this.sync.CurrentConfig.BetaFolders.Split(new char[]
                {
                  '\\'
                }).First<string>(),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0]
              });
            }
            else
            {
              processStartInfo.FileName = this.sync.GameDirectory + "\\" + this.sync.CurrentConfig.PrimaryEntries[0];
            }
            processStartInfo.Arguments = text2;
            // With UseShellExecute false, FileName must name the executable file itself; the
            // working directory is the game folder in every branch.
            processStartInfo.WorkingDirectory = this.sync.GameDirectory;
            processStartInfo.UseShellExecute = false;
            Process process = Process.Start(processStartInfo);
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#12:\n" + ex);
        throw;
      }
    }

    private void JC_SizeChanged(object sender, EventArgs e)
    {
      this.TopMost = false;
    }

    /// <summary>
    /// Builds the same launch command as Connect_Click and saves it under the profile's
    /// SelectedShortcutPath as ShortcutName. It differs in two ways: the dialog is always shown,
    /// and mod names containing a double quote are skipped. When the executable path plus arguments
    /// exceed 254 characters, it writes a .bat that uses start instead of a .lnk.
    /// </summary>
    private void CreateShortcut_Click(object sender, EventArgs e)
    {
      try
      {
        GameStartDialog startDialog = new GameStartDialog(this.sync);
        startDialog.MinimizeBox = false;
        startDialog.TopMost = true;
        startDialog.isvalid = false;
        startDialog.UserSelectedArmADir = true;
        if (this.sync.CurrentConfig.SecondaryEntries == null)
        {
          startDialog.ArmAModUsed = false;
        }
        else
        {
          startDialog.ArmAModUsed = true;
        }
        // Unlike Connect_Click, the dialog is shown even when there are no SecondaryEntries and no
        // custom parameters.
        DialogResult dialogResult = startDialog.ShowDialog();
        if (startDialog.isvalid)
        {
          List<string> mods = new List<string>();
          string text = string.Empty;
          if (startDialog.CustomTextUsed)
          {
            if (this.sync.UserProfile.SelectedEntry.Length > 0)
            {
              text = this.sync.UserProfile.SelectedEntry + " ";
            }
          }
          int num = 1;
          int num2 = 0;
          while (num2 < this.sync.CurrentConfig.BetaFolders.Length)
          {
            char c = this.sync.CurrentConfig.BetaFolders[num2];
            if (c == '\\')
            {
              num++;
            }
            num2++;
          }
          string text2 = this.sync.CurrentConfig.LaunchOptions + " " + text + "\"-mod=" + this.sync.CurrentConfig.BetaFolders;
          if (startDialog.ArmAModUsed)
          {
            text2 = string.Concat(new string[]
            {
              this.sync.CurrentConfig.LaunchOptions,
              " ",
              text,
              "\"-mod=",
              this.sync.UserProfile.SelectedModPath,
              ";EXPANSION;ca;",
              this.sync.CurrentConfig.BetaFolders
            });
          }
          int addonIndex = 0;
          while (addonIndex < this.sync.Items.Count)
          {
            if (this.sync.Items[addonIndex].IsSelected && this.sync.Items[addonIndex].ModFolders.Count > 0)
            {
              Addon addon = this.sync.Items[addonIndex];
              ParallelOptions options = new ParallelOptions();
              options.MaxDegreeOfParallelism = addon.ModFolders.Count;
              Parallel.For(0, addon.ModFolders.Count, options, delegate(int folderIndex)
              {
                string mod = addon.ModFolders[folderIndex].GetModName();
                // The whole argument list is wrapped in one pair of double quotes, so a name
                // containing a quote is left out of it.
                if (mod.StartsWith("@") && mod.IndexOf('"') < 0)
                {
                  lock (this.syncRoot)
                  {
                    if (!mods.Contains(mod))
                    {
                      mods.Add(mod);
                    }
                  }
                }
              });
            }
            addonIndex++;
          }
          int num3 = 0;
          while (num3 < mods.Count)
          {
            text2 = text2 + mods[num3] + ";";
            num3++;
          }
          text2 += "\"";
          // Length of the executable path plus the arguments, for the same path choice as the
          // launch. For example, a 60-character path and a 200-character argument string give 260,
          // which is over 254, so a .bat is written.
          int num4 = (this.sync.GameDirectory + "\\" + this.sync.CurrentConfig.PrimaryEntries[0]).Length + text2.Length;
          if (num == 1)
          {
            num4 = string.Concat(new string[]
            {
              this.sync.GameDirectory,
              "\\",
              this.sync.CurrentConfig.BetaFolders.Replace(";", string.Empty),
              "\\",
              this.sync.CurrentConfig.PrimaryEntries[0]
            }).Length + text2.Length;
          }
          else if (num > 1)
          {
            num4 = string.Concat(new string[]
            {
              this.sync.GameDirectory,
              "\\",
              this.sync.CurrentConfig.BetaFolders.Split(new char[]
              {
                '\\'
              }).First<string>(),
              "\\",
              this.sync.CurrentConfig.PrimaryEntries[0]
            }).Length + text2.Length;
          }
          if (num4 > 254)
          {
            // A failed delete of an old .bat is ignored, and File.CreateText then creates the file
            // or overwrites it.
            try
            {
              if (File.Exists(this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".bat"))
              {
                File.Delete(this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".bat");
              }
            }
            catch
            {
            }
            // Writes one start line: a quoted window title, /D with the game folder, the quoted
            // executable path relative to that folder, and then the arguments appended directly.
            // start needs the leading title when the program path itself is quoted.
            StreamWriter streamWriter = File.CreateText(this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".bat");
            if (num == 1)
            {
              streamWriter.WriteLine(string.Concat(new string[]
              {
                "start \"ArmA\" /D \"",
                this.sync.GameDirectory,
                "\" \"",
                this.sync.CurrentConfig.BetaFolders.Replace(";", string.Empty),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0],
                "\"",
                text2
              }));
            }
            else if (num > 1)
            {
              streamWriter.WriteLine(string.Concat(new string[]
              {
                "start \"ArmA\" /D \"",
                this.sync.GameDirectory,
                "\" \"",
                this.sync.CurrentConfig.BetaFolders.Split(new char[]
                {
                  '\\'
                }).First<string>(),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0],
                "\"",
                text2
              }));
            }
            else
            {
              streamWriter.WriteLine("start \"ArmA\" /D \"" + this.sync.GameDirectory + "\" \"" + this.sync.CurrentConfig.PrimaryEntries[0] + "\"" + text2);
            }
            // The success message Texts[59] appears only if Close succeeds; a failure there is
            // swallowed without any message.
            try
            {
              streamWriter.Close();
              MessageBox.Show(this.sync.Texts[59]);
            }
            catch
            {
            }
          }
          else
          {
            // Creates a .lnk through the WshShell COM object, with the same target rule as the
            // launch and the game folder as its working directory.
            string text3 = this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".lnk";
            WshShell wshShell = new WshShell();
            IWshShortcut wshShortcut = (IWshShortcut)wshShell.CreateShortcut(text3);
            wshShortcut.Arguments = text2;
            if (num == 1)
            {
              wshShortcut.TargetPath = string.Concat(new string[]
              {
                this.sync.GameDirectory,
                "\\",
                this.sync.CurrentConfig.BetaFolders.Replace(";", string.Empty),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0]
              });
              wshShortcut.WorkingDirectory = this.sync.GameDirectory;
            }
            else if (num > 1)
            {
              wshShortcut.TargetPath = string.Concat(new string[]
              {
                this.sync.GameDirectory,
                "\\",
                this.sync.CurrentConfig.BetaFolders.Split(new char[]
                {
                  '\\'
                }).First<string>(),
                "\\",
                this.sync.CurrentConfig.PrimaryEntries[0]
              });
              wshShortcut.WorkingDirectory = this.sync.GameDirectory;
            }
            else
            {
              wshShortcut.TargetPath = this.sync.GameDirectory + "\\" + this.sync.CurrentConfig.PrimaryEntries[0];
              wshShortcut.WorkingDirectory = this.sync.GameDirectory;
            }
            wshShortcut.IconLocation = string.Empty;
            // An existing .lnk is deleted before Save. Any failure in the delete or the save shows
            // Texts[25] instead of the success text Texts[49].
            try
            {
              if (File.Exists(this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".lnk"))
              {
                File.Delete(this.sync.UserProfile.SelectedShortcutPath + "\\" + this.sync.CurrentConfig.ShortcutName + ".lnk");
              }
              wshShortcut.Save();
              MessageBox.Show(this.sync.Texts[49]);
            }
            catch
            {
              MessageBox.Show(this.sync.Texts[25]);
            }
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#14:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Starts nine tasks without waiting for them: one LayoutAddons pass and FitText for indices 0
    /// to 7. Each task applies its text change through Invoke.
    /// </summary>
    private void UpdateLayoutTexts()
    {
      try
      {
        Task layoutTask = Task.Factory.StartNew(new Action(this.LayoutAddons));
        for (int i = 0; i < 8; i++)
        {
          // The copy gives each closure its own index; the loop variable of a for statement is
          // shared, so without the copy the tasks could all read its final value of 8.
          int index = i;
          Task fitTask = Task.Factory.StartNew(delegate()
          {
            this.FitText(index);
          });
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#15:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Each index refits one caption through sync.FitText. Indices 0 and 1 are the two titles,
    /// limited to the gap before their path boxes; 2 to 7 are buttons, limited to their own width.
    /// Any other index does nothing.
    /// </summary>
    private void FitText(int index)
    {
      switch (index)
      {
        case 0:
          this.gameTitle.Invoke(new Action<string>(value => this.gameTitle.Text = value), new object[]
          {
            this.sync.FitText(this.gameTitle, null, this.gamePathText.Location.X - this.gameTitle.Location.X, false)
          });
          return;
        case 1:
          this.comTitle.Invoke(new Action<string>(value => this.comTitle.Text = value), new object[]
          {
            this.sync.FitText(this.comTitle, null, this.comPathText.Location.X - this.comTitle.Location.X, false)
          });
          return;
        case 2:
          this.gameSearch.Invoke(new Action<string>(value => this.gameSearch.Text = value), new object[]
          {
            this.sync.FitText(null, this.gameSearch, this.gameSearch.Size.Width, true)
          });
          return;
        case 3:
          this.comSearch.Invoke(new Action<string>(value => this.comSearch.Text = value), new object[]
          {
            this.sync.FitText(null, this.comSearch, this.comSearch.Size.Width, true)
          });
          return;
        case 4:
          this.installButton.Invoke(new Action<string>(value => this.installButton.Text = value), new object[]
          {
            this.sync.FitText(null, this.installButton, this.installButton.Size.Width, true)
          });
          return;
        case 5:
          this.connectButton.Invoke(new Action<string>(value => this.connectButton.Text = value), new object[]
          {
            this.sync.FitText(null, this.connectButton, this.connectButton.Size.Width, true)
          });
          return;
        case 6:
          this.versionsButton.Invoke(new Action<string>(value => this.versionsButton.Text = value), new object[]
          {
            this.sync.FitText(null, this.versionsButton, this.versionsButton.Size.Width, true)
          });
          return;
        case 7:
          this.restartButton.Invoke(new Action<string>(value => this.restartButton.Text = value), new object[]
          {
            this.sync.FitText(null, this.restartButton, this.restartButton.Size.Width, true)
          });
          return;
        default:
          return;
      }
    }

    /// <summary>
    /// Clicking the status line switches it to the small font when its measured text is wider than
    /// the space up to restartButton; nothing here switches it back. Errors are ignored.
    /// </summary>
    private void ActionText_Click(object sender, EventArgs e)
    {
      try
      {
        Size size = TextRenderer.MeasureText(this.actionText.Text, this.actionText.Font);
        if (size.Width > this.restartButton.Location.X - this.actionText.Location.X)
        {
          this.actionText.FontSize = MetroLabelSize.Small;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// A click on the caption Texts[55] pauses: it shows Texts[23], sets Paused, disables the
    /// button and waits on a thread for work to drain. A click on Texts[56] resumes. A click on
    /// Texts[7] starts an install, if GetProcessPath returns nothing for the game folder.
    /// </summary>
    private void Install_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.Equals(this.installButton.Text, this.sync.Texts[55]))
        {
          this.installButton.Text = this.sync.Texts[23];
          this.sync.Paused = true;
          this.installButton.Enabled = false;
          // WaitForDownloads re-enables the button with the resume caption only once no downloads
          // or copies are running.
          new Thread(new ThreadStart(this.WaitForDownloads)).Start();
        }
        else if (string.Equals(this.installButton.Text, this.sync.Texts[56]))
        {
          this.installButton.Text = this.sync.Texts[55];
          this.sync.Paused = false;
        }
        else if (string.Equals(this.installButton.Text, this.sync.Texts[7]))
        {
          // An empty result allows the install. A result equal to this program's own
          // AssemblyLocation shows Texts[105], and any other path is named in Texts[60].
          string text = this.sync.GetProcessPath(this.sync.GameDirectory);
          if (text.Length == 0)
          {
            // Every input is locked before the worker starts; InstallAddons unlocks them again
            // afterwards, but re-enables only the boxes of addons that are not required.
            this.installButton.Enabled = false;
            this.connectButton.Enabled = false;
            this.createShortcutButton.Enabled = false;
            this.gamePathText.Enabled = false;
            this.comPathText.Enabled = false;
            this.gameSearch.Enabled = false;
            this.comSearch.Enabled = false;
            this.separateInstall.Enabled = false;
            this.versionsButton.Enabled = false;
            int num = 0;
            while (num < this.sync.Items.Count)
            {
              if (this.sync.Items[num].CheckBox.Enabled)
              {
                this.sync.Items[num].CheckBox.Enabled = false;
              }
              num++;
            }
            new Thread(new ThreadStart(this.InstallAddons)).Start();
          }
          else if (string.Equals(text, this.sync.AssemblyLocation))
          {
            MessageBox.Show(string.Format(this.sync.Texts[105], this.sync.CurrentConfig.GameName));
          }
          else
          {
            MessageBox.Show(string.Format(this.sync.Texts[60], text));
          }
        }
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#17:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Runs when the window is first shown. It loads the language, maps the 20 numbered row
    /// controls into the arrays, initializes sync against the form, then applies the texts, the
    /// picture, the saved paths, the size and the checkbox events. The arrays must be filled before
    /// the events are attached and before LoadAddons runs, since both index into them.
    /// </summary>
    private void JC_Shown(object sender, EventArgs e)
    {
      try
      {
        // Texts must be loaded before ApplyTranslations and the Texts[3] caption below read it.
        this.sync.LoadLanguage();
        // Slot N takes the controls numbered N+1 in each of the four arrays.
        this.addonCheckBoxes[0] = this.checkBox1;
        this.addonCheckBoxes[1] = this.checkBox2;
        this.addonCheckBoxes[2] = this.checkBox3;
        this.addonCheckBoxes[3] = this.checkBox4;
        this.addonCheckBoxes[4] = this.checkBox5;
        this.addonCheckBoxes[5] = this.checkBox6;
        this.addonCheckBoxes[6] = this.checkBox7;
        this.addonCheckBoxes[7] = this.checkBox8;
        this.addonCheckBoxes[8] = this.checkBox9;
        this.addonCheckBoxes[9] = this.checkBox10;
        this.addonCheckBoxes[10] = this.checkBox11;
        this.addonCheckBoxes[11] = this.checkBox12;
        this.addonCheckBoxes[12] = this.checkBox13;
        this.addonCheckBoxes[13] = this.checkBox14;
        this.addonCheckBoxes[14] = this.checkBox15;
        this.addonCheckBoxes[15] = this.checkBox16;
        this.addonCheckBoxes[16] = this.checkBox17;
        this.addonCheckBoxes[17] = this.checkBox18;
        this.addonCheckBoxes[18] = this.checkBox19;
        this.addonCheckBoxes[19] = this.checkBox20;
        this.addonNameLabels[0] = this.addon1Name;
        this.addonNameLabels[1] = this.addon2Name;
        this.addonNameLabels[2] = this.addon3Name;
        this.addonNameLabels[3] = this.addon4Name;
        this.addonNameLabels[4] = this.addon5Name;
        this.addonNameLabels[5] = this.addon6Name;
        this.addonNameLabels[6] = this.addon7Name;
        this.addonNameLabels[7] = this.addon8Name;
        this.addonNameLabels[8] = this.addon9Name;
        this.addonNameLabels[9] = this.addon10Name;
        this.addonNameLabels[10] = this.addon11Name;
        this.addonNameLabels[11] = this.addon12Name;
        this.addonNameLabels[12] = this.addon13Name;
        this.addonNameLabels[13] = this.addon14Name;
        this.addonNameLabels[14] = this.addon15Name;
        this.addonNameLabels[15] = this.addon16Name;
        this.addonNameLabels[16] = this.addon17Name;
        this.addonNameLabels[17] = this.addon18Name;
        this.addonNameLabels[18] = this.addon19Name;
        this.addonNameLabels[19] = this.addon20Name;
        this.addonVersionLabels[0] = this.addon1Version;
        this.addonVersionLabels[1] = this.addon2Version;
        this.addonVersionLabels[2] = this.addon3Version;
        this.addonVersionLabels[3] = this.addon4Version;
        this.addonVersionLabels[4] = this.addon5Version;
        this.addonVersionLabels[5] = this.addon6Version;
        this.addonVersionLabels[6] = this.addon7Version;
        this.addonVersionLabels[7] = this.addon8Version;
        this.addonVersionLabels[8] = this.addon9Version;
        this.addonVersionLabels[9] = this.addon10Version;
        this.addonVersionLabels[10] = this.addon11Version;
        this.addonVersionLabels[11] = this.addon12Version;
        this.addonVersionLabels[12] = this.addon13Version;
        this.addonVersionLabels[13] = this.addon14Version;
        this.addonVersionLabels[14] = this.addon15Version;
        this.addonVersionLabels[15] = this.addon16Version;
        this.addonVersionLabels[16] = this.addon17Version;
        this.addonVersionLabels[17] = this.addon18Version;
        this.addonVersionLabels[18] = this.addon19Version;
        this.addonVersionLabels[19] = this.addon20Version;
        this.addonProgressBars[0] = this.progressBar1;
        this.addonProgressBars[1] = this.progressBar2;
        this.addonProgressBars[2] = this.progressBar3;
        this.addonProgressBars[3] = this.progressBar4;
        this.addonProgressBars[4] = this.progressBar5;
        this.addonProgressBars[5] = this.progressBar6;
        this.addonProgressBars[6] = this.progressBar7;
        this.addonProgressBars[7] = this.progressBar8;
        this.addonProgressBars[8] = this.progressBar9;
        this.addonProgressBars[9] = this.progressBar10;
        this.addonProgressBars[10] = this.progressBar11;
        this.addonProgressBars[11] = this.progressBar12;
        this.addonProgressBars[12] = this.progressBar13;
        this.addonProgressBars[13] = this.progressBar14;
        this.addonProgressBars[14] = this.progressBar15;
        this.addonProgressBars[15] = this.progressBar16;
        this.addonProgressBars[16] = this.progressBar17;
        this.addonProgressBars[17] = this.progressBar18;
        this.addonProgressBars[18] = this.progressBar19;
        this.addonProgressBars[19] = this.progressBar20;
        // Called once the arrays are filled, so sync can work with a form whose row arrays are
        // complete.
        this.sync.Initialize(this);
        bool translated = this.ApplyTranslations();
        this.UpdateLayoutTexts();
        // Replaces the "_s" placeholder that ApplyTranslations put into the caption with the
        // configured FolderSuffix.
        this.separateInstall.Text = string.Format(this.sync.Texts[3], this.sync.CurrentConfig.FolderSuffix);
        if (this.sync.PictureFile.Length > 0)
        {
          // The image is copied into a new Bitmap so that the stream and the decoded image can
          // both be disposed at once; an image from Image.FromStream needs its stream kept open
          // for as long as the image is used.
          using (FileStream stream = File.Open(this.sync.PictureFile, FileMode.Open, FileAccess.Read))
          using (Image image = Image.FromStream(stream))
          {
            this.pictureBox.Image = new Bitmap(image);
          }
        }
        // A saved com path counts as set without re-checking its executables, unlike in
        // ComSearch_Click.
        if (this.sync.ComPath.Length > 0)
        {
          this.comPathText.Text = this.sync.ComPath;
          this.comPathSet = true;
        }
        else
        {
          this.comPathSet = false;
        }
        if (this.sync.GameDirectory.Length > 0)
        {
          this.gamePathText.Text = this.sync.GameDirectory;
        }
        // Same base height that LoadAddons starts from before adding 25 px per addon.
        this.ResizeHeight(575);
        int num = 0;
        // Attaches the three handlers and puts each box 14 px left of and 2 px below its name
        // label; for example, addon1Name at (255, 79) puts checkBox1 at (241, 81).
        while (num < this.addonCheckBoxes.Length)
        {
          this.addonCheckBoxes[num].CheckedChanged += new EventHandler(this.AddonCheckBox_CheckedChanged);
          this.addonCheckBoxes[num].MouseEnter += new EventHandler(this.AddonCheckBox_MouseEnter);
          this.addonCheckBoxes[num].MouseLeave += new EventHandler(this.AddonCheckBox_MouseLeave);
          this.addonCheckBoxes[num].Location = new Point(this.addonNameLabels[num].Location.X - 14, this.addonNameLabels[num].Location.Y + 2);
          num++;
        }
        this.MinimizeBox = true;
        // TopMost lasts only until the next size change, which JC_SizeChanged uses to turn it off
        // again.
        this.TopMost = true;
      }
      catch (Exception ex)
      {
        DialogResult dialogResult = MessageBox.Show("Class#1 Method#18:\n" + ex);
        throw;
      }
    }

    /// <summary>
    /// Sets every fixed caption from sync.Texts. Template 0 serves both titles, once with GameName
    /// and once with ComName. It returns false in every case.
    /// </summary>
    private bool ApplyTranslations()
    {
      this.gameTitle.Text = string.Format(this.sync.Texts[0], this.sync.CurrentConfig.GameName);
      this.comTitle.Text = string.Format(this.sync.Texts[0], this.sync.CurrentConfig.ComName);
      this.gameSearch.Text = this.sync.Texts[2];
      this.comSearch.Text = this.sync.Texts[2];
      this.separateInstall.Text = string.Format(this.sync.Texts[3], "_s");
      this.actionTitle.Text = this.sync.Texts[4];
      this.connectButton.Text = this.sync.Texts[5];
      this.createShortcutButton.Text = this.sync.Texts[6];
      this.installButton.Text = this.sync.Texts[7];
      this.versionsButton.Text = this.sync.Texts[64];
      this.restartButton.Text = this.sync.Texts[81];
      return false;
    }

    private void Restart_Click(object sender, EventArgs e)
    {
      this.sync.Restart();
    }

    /// <summary>
    /// Disposes the components container, which owns the style manager and the style extender,
    /// before the base form disposes its controls.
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
    /// Builds every control and hides the 20 addon rows and the separate-install box. It disables
    /// the path fields, the search buttons, install, versions and shortcut until a path or the list
    /// is ready, and attaches the event handlers. The captions set here are replaced by
    /// ApplyTranslations.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MainWindow));
      comPathText = new TextBox();
      gamePathText = new TextBox();
      styleManager = new MetroStyleManager(components);
      styleExtender = new MetroStyleExtender(components);
      gameTitle = new MetroLabel();
      comTitle = new MetroLabel();
      gameSearch = new MetroButton();
      comSearch = new MetroButton();
      separateInstall = new MetroCheckBox();
      checkBox1 = new MetroCheckBox();
      checkBox2 = new MetroCheckBox();
      checkBox3 = new MetroCheckBox();
      checkBox4 = new MetroCheckBox();
      checkBox5 = new MetroCheckBox();
      checkBox6 = new MetroCheckBox();
      checkBox7 = new MetroCheckBox();
      checkBox8 = new MetroCheckBox();
      checkBox9 = new MetroCheckBox();
      checkBox10 = new MetroCheckBox();
      checkBox11 = new MetroCheckBox();
      checkBox12 = new MetroCheckBox();
      checkBox13 = new MetroCheckBox();
      checkBox14 = new MetroCheckBox();
      checkBox15 = new MetroCheckBox();
      checkBox16 = new MetroCheckBox();
      checkBox17 = new MetroCheckBox();
      checkBox18 = new MetroCheckBox();
      checkBox19 = new MetroCheckBox();
      checkBox20 = new MetroCheckBox();
      addon1Name = new MetroLabel();
      addon2Name = new MetroLabel();
      addon3Name = new MetroLabel();
      addon4Name = new MetroLabel();
      addon5Name = new MetroLabel();
      addon6Name = new MetroLabel();
      addon7Name = new MetroLabel();
      addon9Name = new MetroLabel();
      addon8Name = new MetroLabel();
      addon10Name = new MetroLabel();
      addon11Name = new MetroLabel();
      addon12Name = new MetroLabel();
      addon13Name = new MetroLabel();
      addon14Name = new MetroLabel();
      addon16Name = new MetroLabel();
      addon15Name = new MetroLabel();
      addon17Name = new MetroLabel();
      addon18Name = new MetroLabel();
      addon19Name = new MetroLabel();
      addon20Name = new MetroLabel();
      progressBar1 = new MetroProgressBar();
      progressBar3 = new MetroProgressBar();
      progressBar2 = new MetroProgressBar();
      progressBar4 = new MetroProgressBar();
      progressBar5 = new MetroProgressBar();
      progressBar6 = new MetroProgressBar();
      progressBar7 = new MetroProgressBar();
      progressBar8 = new MetroProgressBar();
      progressBar9 = new MetroProgressBar();
      progressBar10 = new MetroProgressBar();
      progressBar11 = new MetroProgressBar();
      progressBar12 = new MetroProgressBar();
      progressBar13 = new MetroProgressBar();
      progressBar14 = new MetroProgressBar();
      progressBar15 = new MetroProgressBar();
      progressBar16 = new MetroProgressBar();
      progressBar17 = new MetroProgressBar();
      progressBar18 = new MetroProgressBar();
      progressBar19 = new MetroProgressBar();
      progressBar20 = new MetroProgressBar();
      addon1Version = new MetroLabel();
      addon2Version = new MetroLabel();
      addon3Version = new MetroLabel();
      addon4Version = new MetroLabel();
      addon5Version = new MetroLabel();
      addon6Version = new MetroLabel();
      addon7Version = new MetroLabel();
      addon8Version = new MetroLabel();
      addon9Version = new MetroLabel();
      addon10Version = new MetroLabel();
      addon11Version = new MetroLabel();
      addon12Version = new MetroLabel();
      addon13Version = new MetroLabel();
      addon14Version = new MetroLabel();
      addon15Version = new MetroLabel();
      addon16Version = new MetroLabel();
      addon17Version = new MetroLabel();
      addon18Version = new MetroLabel();
      addon19Version = new MetroLabel();
      addon20Version = new MetroLabel();
      actionTitle = new MetroLabel();
      actionText = new MetroLabel();
      versionsButton = new MetroButton();
      connectButton = new MetroButton();
      installButton = new MetroButton();
      restartButton = new MetroButton();
      createShortcutButton = new MetroButton();
      pictureBox = new PictureBox();
      ((ISupportInitialize)this.styleManager).BeginInit();
      ((ISupportInitialize)this.pictureBox).BeginInit();
      SuspendLayout();
      comPathText.BackColor = SystemColors.Window;
      comPathText.Enabled = false;
      comPathText.Location = new Point(134, 40);
      comPathText.Name = "ComPathText";
      comPathText.ReadOnly = true;
      comPathText.Size = new Size(939, 20);
      comPathText.TabIndex = 1;
      gamePathText.BackColor = SystemColors.Window;
      gamePathText.Enabled = false;
      gamePathText.Location = new Point(134, 11);
      gamePathText.Name = "GamePathText";
      gamePathText.ReadOnly = true;
      gamePathText.Size = new Size(939, 20);
      gamePathText.TabIndex = 0;
      styleManager.Owner = this;
      styleManager.Style = MetroColorStyle.Silver;
      styleExtender.Theme = MetroThemeStyle.Light;
      gameTitle.AutoSize = true;
      gameTitle.FontWeight = MetroLabelWeight.Bold;
      gameTitle.Location = new Point(41, 16);
      gameTitle.Name = "GameTitle";
      gameTitle.Size = new Size(60, 19);
      gameTitle.TabIndex = 0;
      gameTitle.Text = "ArmA Pfad:";
      gameTitle.TextAlign = ContentAlignment.TopRight;
      comTitle.AutoSize = true;
      comTitle.FontWeight = MetroLabelWeight.Bold;
      comTitle.Location = new Point(41, 45);
      comTitle.Name = "ComTitle";
      comTitle.Size = new Size(77, 19);
      comTitle.TabIndex = 0;
      comTitle.Text = "Teamspeak 3 Pfad:";
      comTitle.TextAlign = ContentAlignment.TopRight;
      gameSearch.Enabled = false;
      gameSearch.Location = new Point(1079, 11);
      gameSearch.Name = "GameSearch";
      gameSearch.Size = new Size(75, 23);
      gameSearch.TabIndex = 0;
      gameSearch.Text = "Durchsuchen";
      gameSearch.UseSelectable = true;
      gameSearch.Click += new EventHandler(this.GameSearch_Click);
      comSearch.Enabled = false;
      comSearch.Location = new Point(1079, 40);
      comSearch.Name = "ComSearch";
      comSearch.Size = new Size(75, 23);
      comSearch.TabIndex = 0;
      comSearch.Text = "Durchsuchen";
      comSearch.UseSelectable = true;
      comSearch.Click += new EventHandler(this.ComSearch_Click);
      separateInstall.AutoSize = true;
      separateInstall.Enabled = false;
      separateInstall.FontSize = MetroCheckBoxSize.Medium;
      separateInstall.Location = new Point(538, 69);
      separateInstall.Name = "checkBox21";
      separateInstall.Size = new Size(169, 15);
      separateInstall.Style = MetroColorStyle.Silver;
      separateInstall.TabIndex = 0;
      separateInstall.Text = "Separate Installation (+ _s)";
      separateInstall.TextAlign = ContentAlignment.TopRight;
      separateInstall.UseSelectable = true;
      separateInstall.Visible = false;
      separateInstall.CheckedChanged += new EventHandler(this.SeparateInstall_CheckedChanged);
      checkBox1.AutoSize = true;
      checkBox1.Checked = false;
      checkBox1.CheckState = CheckState.Unchecked;
      checkBox1.Location = new Point(0, 0);
      checkBox1.Name = "checkBox1";
      checkBox1.Size = new Size(0, 0);
      checkBox1.Style = MetroColorStyle.Silver;
      checkBox1.TabIndex = 0;
      checkBox1.Text = " ";
      checkBox1.Theme = MetroThemeStyle.Light;
      checkBox1.UseSelectable = true;
      checkBox1.Visible = false;
      checkBox2.AutoSize = true;
      checkBox2.Checked = false;
      checkBox2.CheckState = CheckState.Unchecked;
      checkBox2.Location = new Point(0, 0);
      checkBox2.Name = "checkBox2";
      checkBox2.Size = new Size(0, 0);
      checkBox2.Style = MetroColorStyle.Silver;
      checkBox2.TabIndex = 0;
      checkBox2.Text = " ";
      checkBox2.Theme = MetroThemeStyle.Light;
      checkBox2.UseSelectable = true;
      checkBox2.Visible = false;
      checkBox3.AutoSize = true;
      checkBox3.Checked = false;
      checkBox3.CheckState = CheckState.Unchecked;
      checkBox3.Location = new Point(0, 0);
      checkBox3.Name = "checkBox3";
      checkBox3.Size = new Size(0, 0);
      checkBox3.Style = MetroColorStyle.Silver;
      checkBox3.TabIndex = 0;
      checkBox3.Text = " ";
      checkBox3.Theme = MetroThemeStyle.Light;
      checkBox3.UseSelectable = true;
      checkBox3.Visible = false;
      checkBox4.AutoSize = true;
      checkBox4.Checked = false;
      checkBox4.CheckState = CheckState.Unchecked;
      checkBox4.Location = new Point(0, 0);
      checkBox4.Name = "checkBox4";
      checkBox4.Size = new Size(0, 0);
      checkBox4.Style = MetroColorStyle.Silver;
      checkBox4.TabIndex = 0;
      checkBox4.Text = " ";
      checkBox4.Theme = MetroThemeStyle.Light;
      checkBox4.UseSelectable = true;
      checkBox4.Visible = false;
      checkBox5.AutoSize = true;
      checkBox5.Checked = false;
      checkBox5.CheckState = CheckState.Unchecked;
      checkBox5.Location = new Point(0, 0);
      checkBox5.Name = "checkBox5";
      checkBox5.Size = new Size(0, 0);
      checkBox5.Style = MetroColorStyle.Silver;
      checkBox5.TabIndex = 0;
      checkBox5.Text = " ";
      checkBox5.Theme = MetroThemeStyle.Light;
      checkBox5.UseSelectable = true;
      checkBox5.Visible = false;
      checkBox6.AutoSize = true;
      checkBox6.Checked = false;
      checkBox6.CheckState = CheckState.Unchecked;
      checkBox6.Location = new Point(0, 0);
      checkBox6.Name = "checkBox6";
      checkBox6.Size = new Size(0, 0);
      checkBox6.Style = MetroColorStyle.Silver;
      checkBox6.TabIndex = 0;
      checkBox6.Text = " ";
      checkBox6.Theme = MetroThemeStyle.Light;
      checkBox6.UseSelectable = true;
      checkBox6.Visible = false;
      checkBox7.AutoSize = true;
      checkBox7.Checked = false;
      checkBox7.CheckState = CheckState.Unchecked;
      checkBox7.Location = new Point(0, 0);
      checkBox7.Name = "checkBox7";
      checkBox7.Size = new Size(0, 0);
      checkBox7.Style = MetroColorStyle.Silver;
      checkBox7.TabIndex = 0;
      checkBox7.Text = " ";
      checkBox7.Theme = MetroThemeStyle.Light;
      checkBox7.UseSelectable = true;
      checkBox7.Visible = false;
      checkBox8.AutoSize = true;
      checkBox8.Checked = false;
      checkBox8.CheckState = CheckState.Unchecked;
      checkBox8.Location = new Point(0, 0);
      checkBox8.Name = "checkBox8";
      checkBox8.Size = new Size(0, 0);
      checkBox8.Style = MetroColorStyle.Silver;
      checkBox8.TabIndex = 0;
      checkBox8.Text = " ";
      checkBox8.Theme = MetroThemeStyle.Light;
      checkBox8.UseSelectable = true;
      checkBox8.Visible = false;
      checkBox9.AutoSize = true;
      checkBox9.Checked = false;
      checkBox9.CheckState = CheckState.Unchecked;
      checkBox9.Location = new Point(0, 0);
      checkBox9.Name = "checkBox9";
      checkBox9.Size = new Size(0, 0);
      checkBox9.Style = MetroColorStyle.Silver;
      checkBox9.TabIndex = 0;
      checkBox9.Text = " ";
      checkBox9.Theme = MetroThemeStyle.Light;
      checkBox9.UseSelectable = true;
      checkBox9.Visible = false;
      checkBox10.AutoSize = true;
      checkBox10.Checked = false;
      checkBox10.CheckState = CheckState.Unchecked;
      checkBox10.Location = new Point(0, 0);
      checkBox10.Name = "checkBox10";
      checkBox10.Size = new Size(0, 0);
      checkBox10.Style = MetroColorStyle.Silver;
      checkBox10.TabIndex = 0;
      checkBox10.Text = " ";
      checkBox10.Theme = MetroThemeStyle.Light;
      checkBox10.UseSelectable = true;
      checkBox10.Visible = false;
      checkBox11.AutoSize = true;
      checkBox11.Checked = false;
      checkBox11.CheckState = CheckState.Unchecked;
      checkBox11.Location = new Point(0, 0);
      checkBox11.Name = "checkBox11";
      checkBox11.Size = new Size(0, 0);
      checkBox11.Style = MetroColorStyle.Silver;
      checkBox11.TabIndex = 0;
      checkBox11.Text = " ";
      checkBox11.Theme = MetroThemeStyle.Light;
      checkBox11.UseSelectable = true;
      checkBox11.Visible = false;
      checkBox12.AutoSize = true;
      checkBox12.Checked = false;
      checkBox12.CheckState = CheckState.Unchecked;
      checkBox12.Location = new Point(0, 0);
      checkBox12.Name = "checkBox12";
      checkBox12.Size = new Size(0, 0);
      checkBox12.Style = MetroColorStyle.Silver;
      checkBox12.TabIndex = 0;
      checkBox12.Text = " ";
      checkBox12.Theme = MetroThemeStyle.Light;
      checkBox12.UseSelectable = true;
      checkBox12.Visible = false;
      checkBox13.AutoSize = true;
      checkBox13.Checked = false;
      checkBox13.CheckState = CheckState.Unchecked;
      checkBox13.Location = new Point(0, 0);
      checkBox13.Name = "checkBox13";
      checkBox13.Size = new Size(0, 0);
      checkBox13.Style = MetroColorStyle.Silver;
      checkBox13.TabIndex = 0;
      checkBox13.Text = " ";
      checkBox13.Theme = MetroThemeStyle.Light;
      checkBox13.UseSelectable = true;
      checkBox13.Visible = false;
      checkBox14.AutoSize = true;
      checkBox14.Checked = false;
      checkBox14.CheckState = CheckState.Unchecked;
      checkBox14.Location = new Point(0, 0);
      checkBox14.Name = "checkBox14";
      checkBox14.Size = new Size(0, 0);
      checkBox14.Style = MetroColorStyle.Silver;
      checkBox14.TabIndex = 0;
      checkBox14.Text = " ";
      checkBox14.Theme = MetroThemeStyle.Light;
      checkBox14.UseSelectable = true;
      checkBox14.Visible = false;
      checkBox15.AutoSize = true;
      checkBox15.Checked = false;
      checkBox15.CheckState = CheckState.Unchecked;
      checkBox15.Location = new Point(0, 0);
      checkBox15.Name = "checkBox15";
      checkBox15.Size = new Size(0, 0);
      checkBox15.Style = MetroColorStyle.Silver;
      checkBox15.TabIndex = 0;
      checkBox15.Text = " ";
      checkBox15.Theme = MetroThemeStyle.Light;
      checkBox15.UseSelectable = true;
      checkBox15.Visible = false;
      checkBox16.AutoSize = true;
      checkBox16.Checked = false;
      checkBox16.CheckState = CheckState.Unchecked;
      checkBox16.Location = new Point(0, 0);
      checkBox16.Name = "checkBox16";
      checkBox16.Size = new Size(0, 0);
      checkBox16.Style = MetroColorStyle.Silver;
      checkBox16.TabIndex = 0;
      checkBox16.Text = " ";
      checkBox16.Theme = MetroThemeStyle.Light;
      checkBox16.UseSelectable = true;
      checkBox16.Visible = false;
      checkBox17.AutoSize = true;
      checkBox17.Checked = false;
      checkBox17.CheckState = CheckState.Unchecked;
      checkBox17.Location = new Point(0, 0);
      checkBox17.Name = "checkBox17";
      checkBox17.Size = new Size(0, 0);
      checkBox17.Style = MetroColorStyle.Silver;
      checkBox17.TabIndex = 0;
      checkBox17.Text = " ";
      checkBox17.Theme = MetroThemeStyle.Light;
      checkBox17.UseSelectable = true;
      checkBox17.Visible = false;
      checkBox18.AutoSize = true;
      checkBox18.Checked = false;
      checkBox18.CheckState = CheckState.Unchecked;
      checkBox18.Location = new Point(0, 0);
      checkBox18.Name = "checkBox18";
      checkBox18.Size = new Size(0, 0);
      checkBox18.Style = MetroColorStyle.Silver;
      checkBox18.TabIndex = 0;
      checkBox18.Text = " ";
      checkBox18.Theme = MetroThemeStyle.Light;
      checkBox18.UseSelectable = true;
      checkBox18.Visible = false;
      checkBox19.AutoSize = true;
      checkBox19.Checked = false;
      checkBox19.CheckState = CheckState.Unchecked;
      checkBox19.Location = new Point(0, 0);
      checkBox19.Name = "checkBox19";
      checkBox19.Size = new Size(0, 0);
      checkBox19.Style = MetroColorStyle.Silver;
      checkBox19.TabIndex = 0;
      checkBox19.Text = " ";
      checkBox19.Theme = MetroThemeStyle.Light;
      checkBox19.UseSelectable = true;
      checkBox19.Visible = false;
      checkBox20.AutoSize = true;
      checkBox20.Checked = false;
      checkBox20.CheckState = CheckState.Unchecked;
      checkBox20.Location = new Point(0, 0);
      checkBox20.Name = "checkBox20";
      checkBox20.Size = new Size(0, 0);
      checkBox20.Style = MetroColorStyle.Silver;
      checkBox20.TabIndex = 0;
      checkBox20.Text = " ";
      checkBox20.Theme = MetroThemeStyle.Light;
      checkBox20.UseSelectable = true;
      checkBox20.Visible = false;
      addon1Name.AutoSize = true;
      addon1Name.FontWeight = MetroLabelWeight.Bold;
      addon1Name.Location = new Point(255, 79);
      addon1Name.Name = "Addon1Name";
      addon1Name.Size = new Size(70, 19);
      addon1Name.Style = MetroColorStyle.Silver;
      addon1Name.TabIndex = 0;
      addon1Name.Text = "Addon1";
      addon1Name.TextAlign = ContentAlignment.TopRight;
      addon1Name.Theme = MetroThemeStyle.Light;
      addon1Name.Visible = false;
      addon2Name.AutoSize = true;
      addon2Name.FontWeight = MetroLabelWeight.Bold;
      addon2Name.Location = new Point(255, 107);
      addon2Name.Name = "Addon2Name";
      addon2Name.Size = new Size(70, 19);
      addon2Name.Style = MetroColorStyle.Silver;
      addon2Name.TabIndex = 0;
      addon2Name.Text = "Addon2";
      addon2Name.TextAlign = ContentAlignment.TopRight;
      addon2Name.Theme = MetroThemeStyle.Light;
      addon2Name.Visible = false;
      addon3Name.AutoSize = true;
      addon3Name.FontWeight = MetroLabelWeight.Bold;
      addon3Name.Location = new Point(255, 136);
      addon3Name.Name = "Addon3Name";
      addon3Name.Size = new Size(70, 19);
      addon3Name.Style = MetroColorStyle.Silver;
      addon3Name.TabIndex = 0;
      addon3Name.Text = "Addon3";
      addon3Name.TextAlign = ContentAlignment.TopRight;
      addon3Name.Theme = MetroThemeStyle.Light;
      addon3Name.Visible = false;
      addon4Name.AutoSize = true;
      addon4Name.FontWeight = MetroLabelWeight.Bold;
      addon4Name.Location = new Point(255, 164);
      addon4Name.Name = "Addon4Name";
      addon4Name.Size = new Size(70, 19);
      addon4Name.Style = MetroColorStyle.Silver;
      addon4Name.TabIndex = 0;
      addon4Name.Text = "Addon4";
      addon4Name.TextAlign = ContentAlignment.TopRight;
      addon4Name.Theme = MetroThemeStyle.Light;
      addon4Name.Visible = false;
      addon5Name.AutoSize = true;
      addon5Name.FontWeight = MetroLabelWeight.Bold;
      addon5Name.Location = new Point(255, 192);
      addon5Name.Name = "Addon5Name";
      addon5Name.Size = new Size(70, 19);
      addon5Name.Style = MetroColorStyle.Silver;
      addon5Name.TabIndex = 0;
      addon5Name.Text = "Addon5";
      addon5Name.TextAlign = ContentAlignment.TopRight;
      addon5Name.Theme = MetroThemeStyle.Light;
      addon5Name.Visible = false;
      addon6Name.AutoSize = true;
      addon6Name.FontWeight = MetroLabelWeight.Bold;
      addon6Name.Location = new Point(255, 221);
      addon6Name.Name = "Addon6Name";
      addon6Name.Size = new Size(70, 19);
      addon6Name.Style = MetroColorStyle.Silver;
      addon6Name.TabIndex = 0;
      addon6Name.Text = "Addon6";
      addon6Name.TextAlign = ContentAlignment.TopRight;
      addon6Name.Theme = MetroThemeStyle.Light;
      addon6Name.Visible = false;
      addon7Name.AutoSize = true;
      addon7Name.FontWeight = MetroLabelWeight.Bold;
      addon7Name.Location = new Point(255, 249);
      addon7Name.Name = "Addon7Name";
      addon7Name.Size = new Size(70, 19);
      addon7Name.Style = MetroColorStyle.Silver;
      addon7Name.TabIndex = 0;
      addon7Name.Text = "Addon7";
      addon7Name.TextAlign = ContentAlignment.TopRight;
      addon7Name.Theme = MetroThemeStyle.Light;
      addon7Name.Visible = false;
      addon9Name.AutoSize = true;
      addon9Name.FontWeight = MetroLabelWeight.Bold;
      addon9Name.Location = new Point(255, 306);
      addon9Name.Name = "Addon9Name";
      addon9Name.Size = new Size(70, 19);
      addon9Name.Style = MetroColorStyle.Silver;
      addon9Name.TabIndex = 0;
      addon9Name.Text = "Addon9";
      addon9Name.TextAlign = ContentAlignment.TopRight;
      addon9Name.Theme = MetroThemeStyle.Light;
      addon9Name.Visible = false;
      addon8Name.AutoSize = true;
      addon8Name.FontWeight = MetroLabelWeight.Bold;
      addon8Name.Location = new Point(255, 278);
      addon8Name.Name = "Addon8Name";
      addon8Name.Size = new Size(70, 19);
      addon8Name.Style = MetroColorStyle.Silver;
      addon8Name.TabIndex = 0;
      addon8Name.Text = "Addon8";
      addon8Name.TextAlign = ContentAlignment.TopRight;
      addon8Name.Theme = MetroThemeStyle.Light;
      addon8Name.Visible = false;
      addon10Name.AutoSize = true;
      addon10Name.FontWeight = MetroLabelWeight.Bold;
      addon10Name.Location = new Point(255, 333);
      addon10Name.Name = "Addon10Name";
      addon10Name.Size = new Size(77, 19);
      addon10Name.Style = MetroColorStyle.Silver;
      addon10Name.TabIndex = 0;
      addon10Name.Text = "Addon10";
      addon10Name.TextAlign = ContentAlignment.TopRight;
      addon10Name.Theme = MetroThemeStyle.Light;
      addon10Name.Visible = false;
      addon11Name.AutoSize = true;
      addon11Name.FontWeight = MetroLabelWeight.Bold;
      addon11Name.Location = new Point(255, 391);
      addon11Name.Name = "Addon11Name";
      addon11Name.Size = new Size(77, 19);
      addon11Name.Style = MetroColorStyle.Silver;
      addon11Name.TabIndex = 0;
      addon11Name.Text = "Addon11";
      addon11Name.TextAlign = ContentAlignment.TopRight;
      addon11Name.Theme = MetroThemeStyle.Light;
      addon11Name.Visible = false;
      addon12Name.AutoSize = true;
      addon12Name.FontWeight = MetroLabelWeight.Bold;
      addon12Name.Location = new Point(255, 362);
      addon12Name.Name = "Addon12Name";
      addon12Name.Size = new Size(77, 19);
      addon12Name.Style = MetroColorStyle.Silver;
      addon12Name.TabIndex = 0;
      addon12Name.Text = "Addon12";
      addon12Name.TextAlign = ContentAlignment.TopRight;
      addon12Name.Theme = MetroThemeStyle.Light;
      addon12Name.Visible = false;
      addon13Name.AutoSize = true;
      addon13Name.FontWeight = MetroLabelWeight.Bold;
      addon13Name.Location = new Point(255, 420);
      addon13Name.Name = "Addon13Name";
      addon13Name.Size = new Size(77, 19);
      addon13Name.Style = MetroColorStyle.Silver;
      addon13Name.TabIndex = 0;
      addon13Name.Text = "Addon13";
      addon13Name.TextAlign = ContentAlignment.TopRight;
      addon13Name.Theme = MetroThemeStyle.Light;
      addon13Name.Visible = false;
      addon14Name.AutoSize = true;
      addon14Name.FontWeight = MetroLabelWeight.Bold;
      addon14Name.Location = new Point(255, 449);
      addon14Name.Name = "Addon14Name";
      addon14Name.Size = new Size(77, 19);
      addon14Name.Style = MetroColorStyle.Silver;
      addon14Name.TabIndex = 0;
      addon14Name.Text = "Addon14";
      addon14Name.TextAlign = ContentAlignment.TopRight;
      addon14Name.Theme = MetroThemeStyle.Light;
      addon14Name.Visible = false;
      addon16Name.AutoSize = true;
      addon16Name.FontWeight = MetroLabelWeight.Bold;
      addon16Name.Location = new Point(255, 507);
      addon16Name.Name = "Addon16Name";
      addon16Name.Size = new Size(77, 19);
      addon16Name.Style = MetroColorStyle.Silver;
      addon16Name.TabIndex = 0;
      addon16Name.Text = "Addon16";
      addon16Name.TextAlign = ContentAlignment.TopRight;
      addon16Name.Theme = MetroThemeStyle.Light;
      addon16Name.Visible = false;
      addon15Name.AutoSize = true;
      addon15Name.FontWeight = MetroLabelWeight.Bold;
      addon15Name.Location = new Point(255, 478);
      addon15Name.Name = "Addon15Name";
      addon15Name.Size = new Size(77, 19);
      addon15Name.Style = MetroColorStyle.Silver;
      addon15Name.TabIndex = 0;
      addon15Name.Text = "Addon15";
      addon15Name.TextAlign = ContentAlignment.TopRight;
      addon15Name.Theme = MetroThemeStyle.Light;
      addon15Name.Visible = false;
      addon17Name.AutoSize = true;
      addon17Name.FontWeight = MetroLabelWeight.Bold;
      addon17Name.Location = new Point(255, 536);
      addon17Name.Name = "Addon17Name";
      addon17Name.Size = new Size(77, 19);
      addon17Name.Style = MetroColorStyle.Silver;
      addon17Name.TabIndex = 0;
      addon17Name.Text = "Addon17";
      addon17Name.TextAlign = ContentAlignment.TopRight;
      addon17Name.Theme = MetroThemeStyle.Light;
      addon17Name.Visible = false;
      addon18Name.AutoSize = true;
      addon18Name.FontWeight = MetroLabelWeight.Bold;
      addon18Name.Location = new Point(255, 565);
      addon18Name.Name = "Addon18Name";
      addon18Name.Size = new Size(77, 19);
      addon18Name.Style = MetroColorStyle.Silver;
      addon18Name.TabIndex = 0;
      addon18Name.Text = "Addon18";
      addon18Name.TextAlign = ContentAlignment.TopRight;
      addon18Name.Theme = MetroThemeStyle.Light;
      addon18Name.Visible = false;
      addon19Name.AutoSize = true;
      addon19Name.FontWeight = MetroLabelWeight.Bold;
      addon19Name.Location = new Point(255, 623);
      addon19Name.Name = "Addon19Name";
      addon19Name.Size = new Size(70, 19);
      addon19Name.Style = MetroColorStyle.Silver;
      addon19Name.TabIndex = 0;
      addon19Name.Text = "Addon19";
      addon19Name.TextAlign = ContentAlignment.TopRight;
      addon19Name.Theme = MetroThemeStyle.Light;
      addon19Name.Visible = false;
      addon20Name.AutoSize = true;
      addon20Name.FontWeight = MetroLabelWeight.Bold;
      addon20Name.Location = new Point(255, 594);
      addon20Name.Name = "Addon20Name";
      addon20Name.Size = new Size(70, 19);
      addon20Name.Style = MetroColorStyle.Silver;
      addon20Name.TabIndex = 0;
      addon20Name.Text = "Addon20";
      addon20Name.TextAlign = ContentAlignment.TopRight;
      addon20Name.Theme = MetroThemeStyle.Light;
      addon20Name.Visible = false;
      progressBar1.Location = new Point(791, 79);
      progressBar1.Name = "progressBar1";
      progressBar1.Size = new Size(400, 23);
      progressBar1.Style = MetroColorStyle.Silver;
      progressBar1.TabIndex = 0;
      progressBar1.Visible = false;
      progressBar3.Location = new Point(791, 136);
      progressBar3.Name = "progressBar3";
      progressBar3.Size = new Size(400, 23);
      progressBar3.Style = MetroColorStyle.Silver;
      progressBar3.TabIndex = 0;
      progressBar3.Visible = false;
      progressBar2.Location = new Point(791, 107);
      progressBar2.Name = "progressBar2";
      progressBar2.Size = new Size(400, 23);
      progressBar2.Style = MetroColorStyle.Silver;
      progressBar2.TabIndex = 0;
      progressBar2.Visible = false;
      progressBar4.Location = new Point(791, 164);
      progressBar4.Name = "progressBar4";
      progressBar4.Size = new Size(400, 23);
      progressBar4.Style = MetroColorStyle.Silver;
      progressBar4.TabIndex = 0;
      progressBar4.Visible = false;
      progressBar5.Location = new Point(791, 221);
      progressBar5.Name = "progressBar5";
      progressBar5.Size = new Size(400, 23);
      progressBar5.Style = MetroColorStyle.Silver;
      progressBar5.TabIndex = 0;
      progressBar5.Visible = false;
      progressBar6.Location = new Point(791, 192);
      progressBar6.Name = "progressBar6";
      progressBar6.Size = new Size(400, 23);
      progressBar6.Style = MetroColorStyle.Silver;
      progressBar6.TabIndex = 0;
      progressBar6.Visible = false;
      progressBar7.Location = new Point(791, 249);
      progressBar7.Name = "progressBar7";
      progressBar7.Size = new Size(400, 23);
      progressBar7.Style = MetroColorStyle.Silver;
      progressBar7.TabIndex = 0;
      progressBar7.Visible = false;
      progressBar8.Location = new Point(791, 306);
      progressBar8.Name = "progressBar8";
      progressBar8.Size = new Size(400, 23);
      progressBar8.Style = MetroColorStyle.Silver;
      progressBar8.TabIndex = 0;
      progressBar8.Visible = false;
      progressBar9.Location = new Point(791, 278);
      progressBar9.Name = "progressBar9";
      progressBar9.Size = new Size(400, 23);
      progressBar9.Style = MetroColorStyle.Silver;
      progressBar9.TabIndex = 0;
      progressBar9.Visible = false;
      progressBar10.Location = new Point(791, 333);
      progressBar10.Name = "progressBar10";
      progressBar10.Size = new Size(400, 23);
      progressBar10.Style = MetroColorStyle.Silver;
      progressBar10.TabIndex = 0;
      progressBar10.Visible = false;
      progressBar11.Location = new Point(791, 391);
      progressBar11.Name = "progressBar11";
      progressBar11.Size = new Size(400, 23);
      progressBar11.Style = MetroColorStyle.Silver;
      progressBar11.TabIndex = 0;
      progressBar11.Visible = false;
      progressBar12.Location = new Point(791, 362);
      progressBar12.Name = "progressBar12";
      progressBar12.Size = new Size(400, 23);
      progressBar12.Style = MetroColorStyle.Silver;
      progressBar12.TabIndex = 0;
      progressBar12.Visible = false;
      progressBar13.Location = new Point(791, 420);
      progressBar13.Name = "progressBar13";
      progressBar13.Size = new Size(400, 23);
      progressBar13.Style = MetroColorStyle.Silver;
      progressBar13.TabIndex = 0;
      progressBar13.Visible = false;
      progressBar14.Location = new Point(791, 449);
      progressBar14.Name = "progressBar14";
      progressBar14.Size = new Size(400, 23);
      progressBar14.Style = MetroColorStyle.Silver;
      progressBar14.TabIndex = 0;
      progressBar14.Visible = false;
      progressBar15.Location = new Point(791, 507);
      progressBar15.Name = "progressBar15";
      progressBar15.Size = new Size(400, 23);
      progressBar15.Style = MetroColorStyle.Silver;
      progressBar15.TabIndex = 0;
      progressBar15.Visible = false;
      progressBar16.Location = new Point(791, 478);
      progressBar16.Name = "progressBar16";
      progressBar16.Size = new Size(400, 23);
      progressBar16.Style = MetroColorStyle.Silver;
      progressBar16.TabIndex = 0;
      progressBar16.Visible = false;
      progressBar17.Location = new Point(791, 536);
      progressBar17.Name = "progressBar17";
      progressBar17.Size = new Size(400, 23);
      progressBar17.Style = MetroColorStyle.Silver;
      progressBar17.TabIndex = 0;
      progressBar17.Visible = false;
      progressBar18.Location = new Point(791, 565);
      progressBar18.Name = "progressBar18";
      progressBar18.Size = new Size(400, 23);
      progressBar18.Style = MetroColorStyle.Silver;
      progressBar18.TabIndex = 0;
      progressBar18.Visible = false;
      progressBar19.Location = new Point(791, 623);
      progressBar19.Name = "progressBar19";
      progressBar19.Size = new Size(400, 23);
      progressBar19.Style = MetroColorStyle.Silver;
      progressBar19.TabIndex = 0;
      progressBar19.Visible = false;
      progressBar20.Location = new Point(791, 594);
      progressBar20.Name = "progressBar20";
      progressBar20.Size = new Size(400, 23);
      progressBar20.Style = MetroColorStyle.Silver;
      progressBar20.TabIndex = 0;
      progressBar20.Visible = false;
      addon1Version.AutoSize = true;
      addon1Version.FontWeight = MetroLabelWeight.Bold;
      addon1Version.Location = new Point(643, 81);
      addon1Version.Name = "Addon1VersionText";
      addon1Version.Size = new Size(67, 19);
      addon1Version.TabIndex = 0;
      addon1Version.Text = "v1";
      addon1Version.TextAlign = ContentAlignment.TopRight;
      addon1Version.Visible = false;
      addon2Version.AutoSize = true;
      addon2Version.FontWeight = MetroLabelWeight.Bold;
      addon2Version.Location = new Point(643, 109);
      addon2Version.Name = "Addon2VersionText";
      addon2Version.Size = new Size(67, 19);
      addon2Version.TabIndex = 0;
      addon2Version.Text = "v1";
      addon2Version.TextAlign = ContentAlignment.TopRight;
      addon2Version.Visible = false;
      addon3Version.AutoSize = true;
      addon3Version.FontWeight = MetroLabelWeight.Bold;
      addon3Version.Location = new Point(643, 138);
      addon3Version.Name = "Addon3VersionText";
      addon3Version.Size = new Size(67, 19);
      addon3Version.TabIndex = 0;
      addon3Version.Text = "v1";
      addon3Version.TextAlign = ContentAlignment.TopRight;
      addon3Version.Visible = false;
      addon4Version.AutoSize = true;
      addon4Version.FontWeight = MetroLabelWeight.Bold;
      addon4Version.Location = new Point(643, 166);
      addon4Version.Name = "Addon4VersionText";
      addon4Version.Size = new Size(67, 19);
      addon4Version.TabIndex = 0;
      addon4Version.Text = "v1";
      addon4Version.TextAlign = ContentAlignment.TopRight;
      addon4Version.Visible = false;
      addon5Version.AutoSize = true;
      addon5Version.FontWeight = MetroLabelWeight.Bold;
      addon5Version.Location = new Point(643, 195);
      addon5Version.Name = "Addon5VersionText";
      addon5Version.Size = new Size(67, 19);
      addon5Version.TabIndex = 0;
      addon5Version.Text = "v1";
      addon5Version.TextAlign = ContentAlignment.TopRight;
      addon5Version.Visible = false;
      addon6Version.AutoSize = true;
      addon6Version.FontWeight = MetroLabelWeight.Bold;
      addon6Version.Location = new Point(643, 223);
      addon6Version.Name = "Addon6VersionText";
      addon6Version.Size = new Size(67, 19);
      addon6Version.TabIndex = 0;
      addon6Version.Text = "v1";
      addon6Version.TextAlign = ContentAlignment.TopRight;
      addon6Version.Visible = false;
      addon7Version.AutoSize = true;
      addon7Version.FontWeight = MetroLabelWeight.Bold;
      addon7Version.Location = new Point(643, 251);
      addon7Version.Name = "Addon7VersionText";
      addon7Version.Size = new Size(67, 19);
      addon7Version.TabIndex = 0;
      addon7Version.Text = "v1";
      addon7Version.TextAlign = ContentAlignment.TopRight;
      addon7Version.Visible = false;
      addon8Version.AutoSize = true;
      addon8Version.FontWeight = MetroLabelWeight.Bold;
      addon8Version.Location = new Point(643, 280);
      addon8Version.Name = "Addon8VersionText";
      addon8Version.Size = new Size(67, 19);
      addon8Version.TabIndex = 0;
      addon8Version.Text = "v1";
      addon8Version.TextAlign = ContentAlignment.TopRight;
      addon8Version.Visible = false;
      addon9Version.AutoSize = true;
      addon9Version.FontWeight = MetroLabelWeight.Bold;
      addon9Version.Location = new Point(643, 308);
      addon9Version.Name = "Addon9VersionText";
      addon9Version.Size = new Size(67, 19);
      addon9Version.TabIndex = 0;
      addon9Version.Text = "v1";
      addon9Version.TextAlign = ContentAlignment.TopRight;
      addon9Version.Visible = false;
      addon10Version.AutoSize = true;
      addon10Version.FontWeight = MetroLabelWeight.Bold;
      addon10Version.Location = new Point(643, 335);
      addon10Version.Name = "Addon10VersionText";
      addon10Version.Size = new Size(74, 19);
      addon10Version.TabIndex = 0;
      addon10Version.Text = "v1";
      addon10Version.TextAlign = ContentAlignment.TopRight;
      addon10Version.Visible = false;
      addon11Version.AutoSize = true;
      addon11Version.FontWeight = MetroLabelWeight.Bold;
      addon11Version.Location = new Point(643, 393);
      addon11Version.Name = "Addon11VersionText";
      addon11Version.Size = new Size(74, 19);
      addon11Version.TabIndex = 0;
      addon11Version.Text = "v1";
      addon11Version.TextAlign = ContentAlignment.TopRight;
      addon11Version.Visible = false;
      addon12Version.AutoSize = true;
      addon12Version.FontWeight = MetroLabelWeight.Bold;
      addon12Version.Location = new Point(643, 364);
      addon12Version.Name = "Addon12VersionText";
      addon12Version.Size = new Size(74, 19);
      addon12Version.TabIndex = 0;
      addon12Version.Text = "v1";
      addon12Version.TextAlign = ContentAlignment.TopRight;
      addon12Version.Visible = false;
      addon13Version.AutoSize = true;
      addon13Version.FontWeight = MetroLabelWeight.Bold;
      addon13Version.Location = new Point(643, 422);
      addon13Version.Name = "Addon13VersionText";
      addon13Version.Size = new Size(74, 19);
      addon13Version.TabIndex = 0;
      addon13Version.Text = "v1";
      addon13Version.TextAlign = ContentAlignment.TopRight;
      addon13Version.Visible = false;
      addon14Version.AutoSize = true;
      addon14Version.FontWeight = MetroLabelWeight.Bold;
      addon14Version.Location = new Point(643, 451);
      addon14Version.Name = "Addon14VersionText";
      addon14Version.Size = new Size(74, 19);
      addon14Version.TabIndex = 0;
      addon14Version.Text = "v1";
      addon14Version.TextAlign = ContentAlignment.TopRight;
      addon14Version.Visible = false;
      addon15Version.AutoSize = true;
      addon15Version.FontWeight = MetroLabelWeight.Bold;
      addon15Version.Location = new Point(643, 509);
      addon15Version.Name = "Addon15VersionText";
      addon15Version.Size = new Size(74, 19);
      addon15Version.TabIndex = 0;
      addon15Version.Text = "v1";
      addon15Version.TextAlign = ContentAlignment.TopRight;
      addon15Version.Visible = false;
      addon16Version.AutoSize = true;
      addon16Version.FontWeight = MetroLabelWeight.Bold;
      addon16Version.Location = new Point(643, 480);
      addon16Version.Name = "Addon16VersionText";
      addon16Version.Size = new Size(74, 19);
      addon16Version.TabIndex = 0;
      addon16Version.Text = "v1";
      addon16Version.TextAlign = ContentAlignment.TopRight;
      addon16Version.Visible = false;
      addon17Version.AutoSize = true;
      addon17Version.FontWeight = MetroLabelWeight.Bold;
      addon17Version.Location = new Point(643, 538);
      addon17Version.Name = "Addon17VersionText";
      addon17Version.Size = new Size(74, 19);
      addon17Version.TabIndex = 0;
      addon17Version.Text = "v1";
      addon17Version.TextAlign = ContentAlignment.TopRight;
      addon17Version.Visible = false;
      addon18Version.AutoSize = true;
      addon18Version.FontWeight = MetroLabelWeight.Bold;
      addon18Version.Location = new Point(643, 567);
      addon18Version.Name = "Addon18VersionText";
      addon18Version.Size = new Size(74, 19);
      addon18Version.TabIndex = 0;
      addon18Version.Text = "v1";
      addon18Version.TextAlign = ContentAlignment.TopRight;
      addon18Version.Visible = false;
      addon19Version.AutoSize = true;
      addon19Version.FontWeight = MetroLabelWeight.Bold;
      addon19Version.Location = new Point(643, 625);
      addon19Version.Name = "Addon19VersionText";
      addon19Version.Size = new Size(67, 19);
      addon19Version.TabIndex = 0;
      addon19Version.Text = "v1";
      addon19Version.TextAlign = ContentAlignment.TopRight;
      addon19Version.Visible = false;
      addon20Version.AutoSize = true;
      addon20Version.FontWeight = MetroLabelWeight.Bold;
      addon20Version.Location = new Point(643, 596);
      addon20Version.Name = "Addon20VersionText";
      addon20Version.Size = new Size(67, 19);
      addon20Version.TabIndex = 0;
      addon20Version.Text = "v1";
      addon20Version.TextAlign = ContentAlignment.TopRight;
      addon20Version.Visible = false;
      actionTitle.AutoSize = true;
      actionTitle.FontWeight = MetroLabelWeight.Bold;
      actionTitle.Location = new Point(12, 672);
      actionTitle.Name = "actionTitle";
      actionTitle.Size = new Size(50, 19);
      actionTitle.TabIndex = 0;
      actionTitle.Text = "Aktion:";
      actionTitle.TextAlign = ContentAlignment.TopRight;
      actionText.AutoSize = true;
      actionText.FontWeight = MetroLabelWeight.Bold;
      actionText.Location = new Point(12, 701);
      actionText.Name = "actionText";
      actionText.Size = new Size(12, 19);
      actionText.TabIndex = 0;
      actionText.Text = ".";
      actionText.TextAlign = ContentAlignment.TopRight;
      actionText.Click += new EventHandler(this.ActionText_Click);
      versionsButton.Enabled = false;
      versionsButton.Location = new Point(12, 621);
      versionsButton.Name = "versions";
      versionsButton.Size = new Size(133, 34);
      versionsButton.TabIndex = 0;
      versionsButton.Text = "Updategröße";
      versionsButton.UseSelectable = true;
      versionsButton.Click += new EventHandler(this.Versions_Click);
      connectButton.Location = new Point(12, 580);
      connectButton.Name = "connect";
      connectButton.Size = new Size(133, 35);
      connectButton.TabIndex = 0;
      connectButton.Text = "Verbinden";
      connectButton.UseSelectable = true;
      connectButton.Click += new EventHandler(this.Connect_Click);
      installButton.Enabled = false;
      installButton.Location = new Point(817, 675);
      installButton.Name = "install";
      installButton.Size = new Size(177, 23);
      installButton.TabIndex = 1;
      installButton.Text = "Aktualisierung starten";
      installButton.UseSelectable = true;
      installButton.Click += new EventHandler(this.Install_Click);
      restartButton.Location = new Point(679, 621);
      restartButton.Name = "restart";
      restartButton.Size = new Size(114, 34);
      restartButton.TabIndex = 2;
      restartButton.Text = "Neustart";
      restartButton.UseSelectable = true;
      restartButton.Click += new EventHandler(this.Restart_Click);
      createShortcutButton.Enabled = false;
      createShortcutButton.Location = new Point(272, 655);
      createShortcutButton.Name = "createShortcut";
      createShortcutButton.Size = new Size(182, 35);
      createShortcutButton.TabIndex = 2;
      createShortcutButton.Text = "Verknüpfung erstellen";
      createShortcutButton.Theme = MetroThemeStyle.Light;
      createShortcutButton.UseSelectable = true;
      createShortcutButton.Click += new EventHandler(this.CreateShortcut_Click);
      pictureBox.BackColor = Color.Transparent;
      pictureBox.Location = new Point(23, 79);
      pictureBox.Name = "PictureBox";
      pictureBox.Size = new Size(221, 245);
      pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
      pictureBox.TabIndex = 0;
      pictureBox.TabStop = false;
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      BackgroundImageLayout = ImageLayout.Center;
      ClientSize = new Size(1200, 735);
      this.Controls.Add(pictureBox);
      this.Controls.Add(createShortcutButton);
      this.Controls.Add(restartButton);
      this.Controls.Add(gamePathText);
      this.Controls.Add(comPathText);
      this.Controls.Add(installButton);
      this.Controls.Add(connectButton);
      this.Controls.Add(versionsButton);
      this.Controls.Add(actionText);
      this.Controls.Add(actionTitle);
      this.Controls.Add(addon20Version);
      this.Controls.Add(addon19Version);
      this.Controls.Add(addon18Version);
      this.Controls.Add(addon17Version);
      this.Controls.Add(addon16Version);
      this.Controls.Add(addon15Version);
      this.Controls.Add(addon14Version);
      this.Controls.Add(addon13Version);
      this.Controls.Add(addon12Version);
      this.Controls.Add(addon11Version);
      this.Controls.Add(addon10Version);
      this.Controls.Add(addon9Version);
      this.Controls.Add(addon8Version);
      this.Controls.Add(addon7Version);
      this.Controls.Add(addon6Version);
      this.Controls.Add(addon5Version);
      this.Controls.Add(addon4Version);
      this.Controls.Add(addon3Version);
      this.Controls.Add(addon2Version);
      this.Controls.Add(addon1Version);
      this.Controls.Add(progressBar20);
      this.Controls.Add(progressBar19);
      this.Controls.Add(progressBar18);
      this.Controls.Add(progressBar17);
      this.Controls.Add(progressBar16);
      this.Controls.Add(progressBar15);
      this.Controls.Add(progressBar14);
      this.Controls.Add(progressBar13);
      this.Controls.Add(progressBar12);
      this.Controls.Add(progressBar11);
      this.Controls.Add(progressBar10);
      this.Controls.Add(progressBar9);
      this.Controls.Add(progressBar8);
      this.Controls.Add(progressBar7);
      this.Controls.Add(progressBar6);
      this.Controls.Add(progressBar5);
      this.Controls.Add(progressBar4);
      this.Controls.Add(progressBar2);
      this.Controls.Add(progressBar3);
      this.Controls.Add(progressBar1);
      this.Controls.Add(addon20Name);
      this.Controls.Add(addon19Name);
      this.Controls.Add(addon18Name);
      this.Controls.Add(addon17Name);
      this.Controls.Add(addon15Name);
      this.Controls.Add(addon16Name);
      this.Controls.Add(addon14Name);
      this.Controls.Add(addon13Name);
      this.Controls.Add(addon12Name);
      this.Controls.Add(addon11Name);
      this.Controls.Add(addon10Name);
      this.Controls.Add(addon8Name);
      this.Controls.Add(addon9Name);
      this.Controls.Add(addon7Name);
      this.Controls.Add(addon6Name);
      this.Controls.Add(addon5Name);
      this.Controls.Add(addon4Name);
      this.Controls.Add(addon3Name);
      this.Controls.Add(addon2Name);
      this.Controls.Add(addon1Name);
      this.Controls.Add(separateInstall);
      this.Controls.Add(comSearch);
      this.Controls.Add(gameSearch);
      this.Controls.Add(comTitle);
      this.Controls.Add(gameTitle);
      this.Controls.Add(checkBox20);
      this.Controls.Add(checkBox19);
      this.Controls.Add(checkBox18);
      this.Controls.Add(checkBox17);
      this.Controls.Add(checkBox16);
      this.Controls.Add(checkBox15);
      this.Controls.Add(checkBox14);
      this.Controls.Add(checkBox13);
      this.Controls.Add(checkBox12);
      this.Controls.Add(checkBox11);
      this.Controls.Add(checkBox10);
      this.Controls.Add(checkBox9);
      this.Controls.Add(checkBox8);
      this.Controls.Add(checkBox7);
      this.Controls.Add(checkBox6);
      this.Controls.Add(checkBox5);
      this.Controls.Add(checkBox4);
      this.Controls.Add(checkBox3);
      this.Controls.Add(checkBox2);
      this.Controls.Add(checkBox1);
      this.Icon = ((Icon)componentResourceManager.GetObject("$this.Icon"));
      this.MaximizeBox = false;
      base.Name = "Form1";
      this.Padding = new Padding(23, 62, 20, 20);
      this.Resizable = false;
      this.ShadowType = MetroFormShadowType.DropShadow;
      this.Style = MetroColorStyle.Silver;
      this.Text = "JustSyncArmA";
      base.FormClosed += new FormClosedEventHandler(this.JC_FormClosed);
      Shown += new EventHandler(this.JC_Shown);
      base.SizeChanged += new EventHandler(this.JC_SizeChanged);
      Resize += new EventHandler(this.JC_Resize);
      ((ISupportInitialize)this.styleManager).EndInit();
      ((ISupportInitialize)this.pictureBox).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Makes one addon's row visible, fills in its name and version, and checks the box to match
    /// IsSelected. Each step is its own Invoke because this runs inside Parallel.For, away from the
    /// UI thread. Setting Checked raises AddonCheckBox_CheckedChanged on the UI thread when the
    /// value changes.
    /// </summary>
    private void ShowAddon(int index)
    {
      Addon addon = this.sync.Items[index];
      MetroLabel nameLabel = addon.NameLabel;
      nameLabel.Invoke(new Action<bool>(value => nameLabel.Visible = value), new object[] { true });
      nameLabel.Invoke(new Action<string>(value => nameLabel.Text = value), new object[] { addon.Name });
      MetroLabel versionLabel = addon.VersionLabel;
      versionLabel.Invoke(new Action<bool>(value => versionLabel.Visible = value), new object[] { true });
      versionLabel.Invoke(new Action<string>(value => versionLabel.Text = value), new object[] { addon.Version });
      MetroProgressBar progressBar = addon.ProgressBar;
      progressBar.Invoke(new Action<bool>(value => progressBar.Visible = value), new object[] { true });
      MetroCheckBox checkBox = addon.CheckBox;
      checkBox.Invoke(new Action<bool>(value => checkBox.Visible = value), new object[] { true });
      checkBox.Invoke(new Action<bool>(value => checkBox.Checked = value), new object[] { addon.IsSelected });
    }

    /// <summary>
    /// Downloads the addon's MD5.7z from the first source URL into its temp folder and passes the
    /// result to ExtractArchive; ParseChecksums then expects MD5.txt in that folder. Only
    /// SourceUrls[0] is tried, and a failure names the URL through Texts[54].
    /// </summary>
    private void DownloadChecksums(int index)
    {
      Addon addon = this.sync.Items[index];
      // CreateDirectory does nothing if the folder already exists, so the call is harmless after
      // Connect_Click has recreated the root.
      Directory.CreateDirectory(this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder);
      FileDescriptor download = new FileDescriptor(this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder, "MD5.7z");
      download.Url = this.sync.CurrentConfig.SourceUrls[0] + addon.ServerFolder + "/MD5.7z";
      if (this.sync.DownloadFile(download))
      {
        this.sync.ExtractArchive(download.AbsolutePath, download.AbsolutePath, null, true, false);
        return;
      }
      MessageBox.Show(string.Format(this.sync.Texts[54], download.Url));
    }

    private void ParseChecksums(int index)
    {
      Addon addon = this.sync.Items[index];
      // DownloadChecksums has reported a list that could not be downloaded: the addon gets no files
      if (!File.Exists(this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder + "\\MD5.txt"))
      {
        return;
      }
      string content = File.ReadAllText(this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder + "\\MD5.txt");
      // Normalizes CRLF to LF before splitting, so each record line comes out without a trailing
      // CR.
      string[] lines = content.Replace("\r\n", "\n").Split(new char[]
      {
        '\n'
      });
      // Each record is four lines: a folder, a name, a size and a fourth value. Names ending in
      // .j7z, ignoring case, go to archives and all others to files.
      List<string[]> files = new List<string[]>();
      List<string[]> archives = new List<string[]>();
      int i = 0;
      while (i + 3 < lines.Length)
      {
        lines[i] = lines[i].Replace("\r\n", string.Empty);
        if (!lines[i + 1].EndsWith(".j7z", StringComparison.OrdinalIgnoreCase))
        {
          files.Add(new string[]
          {
            lines[i],
            lines[i + 1],
            lines[i + 2],
            lines[i + 3]
          });
        }
        else
        {
          archives.Add(new string[]
          {
            lines[i],
            lines[i + 1],
            lines[i + 2],
            lines[i + 3]
          });
        }
        i += 4;
      }
      ParallelOptions options = new ParallelOptions();
      options.MaxDegreeOfParallelism = 2;
      // Runs the file part and the archive part of SyncChecksumLists side by side.
      Parallel.For(0, 2, options, delegate(int part)
      {
        this.SyncChecksumLists(index, files, archives, part);
      });
    }

    /// <summary>
    /// Part 0 turns each file record into an addon file through ProcessFile, and only after all of
    /// them are added runs both RegisterFolder parts for each entry of addon.Files. Part 1 hands
    /// the archive records to ProcessArchive. Any other part does nothing.
    /// </summary>
    private void SyncChecksumLists(int addonIndex, List<string[]> files, List<string[]> archives, int part)
    {
      if (part != 0)
      {
        if (part != 1)
        {
          return;
        }
      }
      else
      {
        ParallelOptions fileOptions = new ParallelOptions();
        fileOptions.MaxDegreeOfParallelism = files.Count;
        Parallel.For(0, files.Count, fileOptions, delegate(int fileIndex)
        {
          this.ProcessFile(addonIndex, files, archives, fileIndex);
        });
        // Entries are taken one at a time, so the check-then-add steps in RegisterFolder never
        // race with another entry; only the two parts of one entry run together.
        int entry = 0;
        while (entry < this.sync.Items[addonIndex].Files.Count)
        {
          int entryIndex = entry;
          ParallelOptions folderOptions = new ParallelOptions();
          folderOptions.MaxDegreeOfParallelism = 2;
          Parallel.For(0, 2, folderOptions, delegate(int folderPart)
          {
            this.RegisterFolder(addonIndex, entryIndex, folderPart);
          });
          entry++;
        }
        return;
      }
      // The count check keeps MaxDegreeOfParallelism positive when there are no archive records.
      if (archives.Count > 0)
      {
        ParallelOptions archiveOptions = new ParallelOptions();
        archiveOptions.MaxDegreeOfParallelism = archives.Count;
        Parallel.For(0, archives.Count, archiveOptions, delegate(int archiveIndex)
        {
          this.ProcessArchive(addonIndex, archives, archiveIndex);
        });
      }
    }

    /// <summary>
    /// A file under 524288000 bytes (500 MiB) is added as a direct download. A larger one is added
    /// only through MatchArchive, when an archive record for it exists. For example, a
    /// 600000000-byte "big.bin" in a folder needs a "big.bin.j7z" record for that same folder; when
    /// there are no archive records, a large file is not added at all.
    /// </summary>
    private void ProcessFile(int addonIndex, List<string[]> files, List<string[]> archives, int fileIndex)
    {
      Addon addon = this.sync.Items[addonIndex];
      long size = long.Parse(files[fileIndex][2]);
      if (size < 524288000L)
      {
        // The URL joins the folder and the name with "/", turns every backslash into "/", and
        // passes the result through RestoreSanitizedText.
        string url = this.sync.CurrentConfig.SourceUrls[0] + addon.ServerFolder + this.sync.RestoreSanitizedText((files[fileIndex][0] + "/" + files[fileIndex][1]).Replace("\\", "/"), true);
        string localPath = string.Concat(new string[]
        {
          this.sync.TempPath,
          "JustSyncArmA\\",
          addon.ServerFolder,
          files[fileIndex][0],
          "\\",
          files[fileIndex][1]
        });
        // A direct download gets an empty second value and an archive size of 0; MatchArchive
        // fills both from the archive record.
        addon.AddFile(new FileDescriptorInt(files[fileIndex][3], string.Empty, this.sync, size, 0L, url, localPath, files[fileIndex][0], files[fileIndex][1]));
        return;
      }
      if (archives.Count > 0)
      {
        ParallelOptions options = new ParallelOptions();
        options.MaxDegreeOfParallelism = archives.Count;
        Parallel.For(0, archives.Count, options, delegate(int archiveIndex)
        {
          this.MatchArchive(addonIndex, files, archives, fileIndex, size, archiveIndex);
        });
      }
    }

    /// <summary>
    /// Picks out plugin packages by exact archive name, ignoring case: TS332 and Com32 give a 32Bit
    /// package, TS364 and Com64 a 64Bit one. Other .j7z records are used only by MatchArchive. A
    /// list that holds both kinds calls SetPackage once for each.
    /// </summary>
    private void ProcessArchive(int addonIndex, List<string[]> archives, int archiveIndex)
    {
      Addon addon = this.sync.Items[addonIndex];
      string[] archive = archives[archiveIndex];
      if (string.Equals(archive[1], "TS332.j7z", StringComparison.OrdinalIgnoreCase) || string.Equals(archive[1], "Com32.j7z", StringComparison.OrdinalIgnoreCase))
      {
        addon.SetPackage(new PluginPackage(long.Parse(archive[2]), archive[3], this.sync.CurrentConfig.SourceUrls[0] + addon.ServerFolder + "/" + archive[1], "32Bit", this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder, archive[1]));
        return;
      }
      if (string.Equals(archive[1], "TS364.j7z", StringComparison.OrdinalIgnoreCase) || string.Equals(archive[1], "Com64.j7z", StringComparison.OrdinalIgnoreCase))
      {
        addon.SetPackage(new PluginPackage(long.Parse(archive[2]), archive[3], this.sync.CurrentConfig.SourceUrls[0] + addon.ServerFolder + "/" + archive[1], "64Bit", this.sync.TempPath + "JustSyncArmA\\" + addon.ServerFolder, archive[1]));
      }
    }

    /// <summary>
    /// Pairs a large file with its archive record. The archive name must equal the file name plus
    /// ".j7z", compared case-sensitively, and the two folders must match exactly. The URL is built
    /// from the file's own path, while the local path gets the .j7z suffix. The descriptor carries
    /// both sizes and both fourth values.
    /// </summary>
    private void MatchArchive(int addonIndex, List<string[]> files, List<string[]> archives, int fileIndex, long size, int archiveIndex)
    {
      string[] file = files[fileIndex];
      string[] archive = archives[archiveIndex];
      if (string.Equals(archive[1], file[1] + ".j7z"))
      {
        if (string.Equals(archive[0], file[0]))
        {
          Addon addon = this.sync.Items[addonIndex];
          string url = this.sync.CurrentConfig.SourceUrls[0] + addon.ServerFolder + this.sync.RestoreSanitizedText((file[0] + "/" + file[1]).Replace("\\", "/"), true);
          string localPath = string.Concat(new string[]
          {
            this.sync.TempPath,
            "JustSyncArmA\\",
            addon.ServerFolder,
            file[0],
            "\\",
            file[1],
            ".j7z"
          });
          addon.AddFile(new FileDescriptorInt(file[3], archive[3], this.sync, size, long.Parse(archive[2]), url, localPath, file[0], file[1]));
        }
      }
    }

    private void RegisterFolder(int addonIndex, int entryIndex, int part)
    {
      Addon addon = this.sync.Items[addonIndex];
      bool found = false;
      if (part != 0)
      {
        if (part != 1)
        {
          return;
        }
      }
      else
      {
        if (!addon.Files[entryIndex].RelativePath.StartsWith("\\"))
        {
          return;
        }
        if (addon.ModFolders.Count > 0)
        {
          int num = 0;
          while (num < addon.ModFolders.Count)
          {
            if (string.Equals(addon.ModFolders[num].Folder, addon.Files[entryIndex].RelativePath.Substring(1).Split(new char[]
            {
              '\\'
            })[0]))
            {
              found = true;
              break;
            }
            num++;
          }
        }
        if (found)
        {
          return;
        }
        if (string.Equals(addon.Files[entryIndex].RelativePath.Substring(1).Split(new char[]
        {
          '\\'
        })[0], "userconfig", StringComparison.OrdinalIgnoreCase))
        {
          return;
        }
        string folder = addon.Files[entryIndex].RelativePath.Substring(1).Split(new char[]
        {
          '\\'
        })[0];
        // The same first segment is taken from NormalizedPath, so a folder records both its listed
        // name and its local name.
        string localFolder = addon.Files[entryIndex].NormalizedPath.Substring(1).Split(new char[]
        {
          '\\'
        })[0];
        addon.AddModFolder(new AddonFolder(this.sync, folder, localFolder, addon.Files[entryIndex]));
        return;
      }
      if (addon.Folders.Count > 0)
      {
        int num2 = 0;
        while (num2 < addon.Folders.Count)
        {
          if (string.Equals(addon.Folders[num2].Folder, addon.Files[entryIndex].RelativePath, StringComparison.OrdinalIgnoreCase))
          {
            addon.Folders[num2].AddFile(addon.Files[entryIndex]);
            found = true;
            break;
          }
          num2++;
        }
      }
      if (!found)
      {
        addon.AddFolder(new AddonFolder(this.sync, addon.Files[entryIndex].RelativePath, addon.Files[entryIndex].NormalizedPath, addon.Files[entryIndex]));
      }
    }

    /// <summary>
    /// Refits every addon row in parallel; the count check keeps an empty list from reaching a zero
    /// MaxDegreeOfParallelism.
    /// </summary>
    private void LayoutAddons()
    {
      if (this.sync.Items.Count > 0)
      {
        ParallelOptions options = new ParallelOptions();
        options.MaxDegreeOfParallelism = this.sync.Items.Count;
        Parallel.For(0, this.sync.Items.Count, options, new Action<int>(this.LayoutAddon));
      }
    }

    /// <summary>
    /// Fits the name into the gap before the version label, minus 10 px, and the version into the
    /// width left up to the form's edge.
    /// </summary>
    private void LayoutAddon(int index)
    {
      Addon addon = this.sync.Items[index];
      MetroLabel nameLabel = addon.NameLabel;
      nameLabel.Invoke(new Action<string>(value => nameLabel.Text = value), new object[]
      {
        this.sync.FitText(addon.NameLabel, null, addon.VersionLabel.Location.X - addon.NameLabel.Location.X - 10, false)
      });
      MetroLabel versionLabel = addon.VersionLabel;
      versionLabel.Invoke(new Action<string>(value => versionLabel.Text = value), new object[]
      {
        this.sync.FitText(addon.VersionLabel, null, this.Size.Width - addon.VersionLabel.Location.X, false)
      });
      // When FitText chose the small font, the name label moves down by the bar height minus its
      // own height, to line up with the bar's bottom; for example, a 23 px bar and a 17 px label
      // move it 6 px. The version label then takes the name label's new Y.
      if (addon.NameLabel.FontSize == MetroLabelSize.Small)
      {
        nameLabel.Invoke(new Action<Point>(value => nameLabel.Location = value), new object[]
        {
          new Point(addon.NameLabel.Location.X, addon.NameLabel.Location.Y + (addon.ProgressBar.Size.Height - addon.NameLabel.Size.Height))
        });
      }
      if (addon.VersionLabel.FontSize == MetroLabelSize.Small)
      {
        versionLabel.Invoke(new Action<Point>(value => versionLabel.Location = value), new object[]
        {
          new Point(addon.VersionLabel.Location.X, addon.NameLabel.Location.Y)
        });
      }
    }

    /// <summary>
    /// Polls every 5 seconds until sync reports no running downloads and no running copies. Only
    /// then does the button show the resume caption Texts[56] and become clickable again.
    /// </summary>
    private void WaitForDownloads()
    {
      while (this.sync.RunningDownloads > 0 || this.sync.RunningCopies > 0)
      {
        Thread.Sleep(5000);
      }
      this.installButton.Invoke(new Action<string>(value => this.installButton.Text = value), new object[] { this.sync.Texts[56] });
      this.installButton.Invoke(new Action<bool>(value => this.installButton.Enabled = value), new object[] { true });
    }

    /// <summary>
    /// Counts the selected addons with Interlocked, since the Parallel.For bodies run concurrently.
    /// With none selected, it shows Texts[37] and returns.
    /// </summary>
    private void InstallAddons()
    {
      int selected = 0;
      ParallelOptions options = new ParallelOptions();
      options.MaxDegreeOfParallelism = this.sync.Items.Count;
      Parallel.For(0, this.sync.Items.Count, options, delegate(int index)
      {
        if (this.sync.Items[index].IsSelected)
        {
          Interlocked.Increment(ref selected);
        }
      });
      if (selected > 0)
      {
        // The userconfig check, the local scan and Synchronize run in this order on this worker
        // thread. Synchronize receives installButton, and the controls are re-enabled only after
        // it returns.
        this.sync.CheckUserconfig(this);
        this.sync.ScanLocalFiles(this);
        this.sync.Synchronize(this.installButton);
        this.installButton.Invoke(new Action<bool>(value => this.installButton.Enabled = value), new object[] { true });
        this.connectButton.Invoke(new Action<bool>(value => this.connectButton.Enabled = value), new object[] { true });
        if (!this.sync.CurrentConfig.NoShortcut)
        {
          this.createShortcutButton.Invoke(new Action<bool>(value => this.createShortcutButton.Enabled = value), new object[] { true });
        }
        this.gamePathText.Invoke(new Action<bool>(value => this.gamePathText.Enabled = value), new object[] { true });
        this.comPathText.Invoke(new Action<bool>(value => this.comPathText.Enabled = value), new object[] { true });
        this.gameSearch.Invoke(new Action<bool>(value => this.gameSearch.Enabled = value), new object[] { true });
        this.comSearch.Invoke(new Action<bool>(value => this.comSearch.Enabled = value), new object[] { true });
        this.separateInstall.Invoke(new Action<bool>(value => this.separateInstall.Enabled = value), new object[] { true });
        this.versionsButton.Invoke(new Action<bool>(value => this.versionsButton.Enabled = value), new object[] { true });
        // Required addons keep their disabled box; every other addon box is enabled again.
        int num = 0;
        while (num < this.sync.Items.Count)
        {
          if (!this.sync.Items[num].IsRequired)
          {
            MetroCheckBox checkBox = this.sync.Items[num].CheckBox;
            checkBox.Invoke(new Action<bool>(value => checkBox.Enabled = value), new object[] { true });
          }
          num++;
        }
        return;
      }
      MessageBox.Show(this.sync.Texts[37]);
    }
  }
}
