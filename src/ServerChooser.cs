/*
 * Shows the .conf configurations found under the application data path as a tree grouped by
 * GroupName, and lets the user pick one or delete one. VC_Load loads the files in parallel, sorts
 * them and builds the tree, then restores the last selection and the window size from the user
 * profile. SwitchLoadout writes the chosen config into the shared SyncManager and the profile,
 * sets switched, then passes the form to US.A. VC_FormClosed reads switched to decide whether
 * QH.A(0) runs. deleteButton_Click and RemoveNodes keep the tree matched to deleted files by
 * AbsolutePath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace A
{
    public class ServerChooser : MetroForm
    {
        /// <summary>
        /// Shared state: supplies the localized Texts, AppDataPath and UserProfile, and receives
        /// CurrentConfig when a config is chosen.
        /// </summary>
        private SyncManager settings;
        /// <summary>
        /// Starts false and is set to true only in SwitchLoadout. VC_Shown and VC_FormClosed read
        /// it.
        /// </summary>
        private bool switched;

        /// <summary>
        /// Guards the descriptors list in VC_Load, because the parallel lambda can add to it from
        /// several threads at once.
        /// </summary>
        private object listLock;

        private IContainer components;
        private TreeView configTreeView;
        private MetroStyleManager styleManager;
        private MetroStyleExtender styleExtender;
        private MetroButton switchButton;
        private MetroButton deleteButton;
        private MetroLabel infoLabel;

        /// <summary>
        /// The fields are assigned before InitializeComponent, so the event handlers that
        /// InitializeComponent wires up always see a non-null settings and lock object.
        /// </summary>
        internal ServerChooser(SyncManager settings)
        {
            this.settings = settings;
            switched = false;
            listLock = new object();
            InitializeComponent();
        }

        /// <summary>
        /// Applies the Texts entries 17, 18 and 66 and returns FitTextSizes' result. Any exception
        /// is shown through OL.A with a prefix and then rethrown, so the caller still sees it.
        /// </summary>
        private bool ApplyLanguage()
        {
            try
            {
                GG.A(this, this.settings.Texts[17]);
                GG.A(this.infoLabel, this.settings.Texts[18]);
                GG.A(this.deleteButton, this.settings.Texts[66]);
                return this.FitTextSizes();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.DialogResult dialogResult = OL.A("Class#5 Method#1:\n" + EH.A(ex));
                throw;
            }
        }

        /// <summary>
        /// Returns the first child entry, in index order, whose config has both the first NF.A
        /// piece of its FileName equal to name and an Id equal to number. Returns null if nothing
        /// matches. The name form is the one SwitchLoadout stores in LastSelectedConfigFileName.
        /// </summary>
        private TreeNode FindNode(string name, int number)
        {
            ServerConfig config = null;
            int i = 0;
            while (i < AU.A(BU.A(this.configTreeView)))
            {
                int j = 0;
                while (j < AU.A(CU.A(DU.A(BU.A(this.configTreeView), i))))
                {
                    config = KBB.A(EU.A(DU.A(CU.A(DU.A(BU.A(this.configTreeView), i)), j)));
                    string text = config.FileName;
                    char[] separators = BAB.A(1);
                    separators[0] = '\u001d';
                    if (EF.A(NF.A(text, separators)[0], name) && config.Id == number)
                    {
                        return DU.A(CU.A(DU.A(BU.A(configTreeView), i)), j);
                    }
                    j += 1;
                }
                i += 1;
            }
            return null;
        }

        /// <summary>
        /// Handles every inner entry whose config's AbsolutePath equals path, not only the first
        /// one. The result is always false.
        /// </summary>
        private bool RemoveNodes(string path)
        {
            ServerConfig config = null;
            int i = 0;
            while (i < AU.A(BU.A(this.configTreeView)))
            {
                int j = 0;
                while (j < AU.A(CU.A(DU.A(BU.A(this.configTreeView), i))))
                {
                    config = KBB.A(EU.A(DU.A(CU.A(DU.A(BU.A(this.configTreeView), i)), j)));
                    if (EF.A(config.AbsolutePath, path))
                    {
                        FU.A(CU.A(DU.A(BU.A(this.configTreeView), i)), j);
                        // The index steps back after FU.A acts on position j, so the same position
                        // is visited again on the next pass. Example: if matches sit at j = 0 and
                        // j = 1, j returns to 0 and the second match is still checked.
                        j -= 1;
                    }
                    j += 1;
                }
                // An outer entry is passed to FU.A once AU.A of its children gives 0. Stepping i
                // back keeps the next outer entry from being skipped.
                if (AU.A(CU.A(DU.A(BU.A(configTreeView), i))) == 0)
                {
                    FU.A(BU.A(configTreeView), i);
                    i -= 1;
                }
                i += 1;
            }
            return false;
        }

        /// <summary>
        /// The tree is built in this order: apply texts, load files, sort, add nodes, then restore
        /// selection and size.
        /// </summary>
        private void VC_Load(object sender, EventArgs e)
        {
            bool enabled = this.ApplyLanguage();
            // unassignedNode becomes the parent of every config whose GroupName gives 0 from SF.A.
            TreeNode unassignedNode = LU.A(BU.A(this.configTreeView), this.settings.Texts[67]);
            List<ConfigFile> descriptors = NU.A();
            string[] files = VG.A(this.settings.AppDataPath, "*.conf", SearchOption.AllDirectories);
            if (files.Length != 0)
            {
                ParallelOptions parallelOptions = RG.A();
                // The degree of parallelism equals the number of files, so each file may get its
                // own worker.
                parallelOptions.MaxDegreeOfParallelism = files.Length;
                ParallelLoopResult parallelLoopResult = PG.A(0, files.Length, parallelOptions, new Action<int>(index =>
                {
                    ConfigFile descriptor = new ConfigFile(this.settings, WG.A(files[index]), DI.A(files[index]));
                    descriptor.Load();
                    // Only descriptors without errors reach the list. A descriptor with errors
                    // runs ComputeSignatures and is then left out.
                    if (!descriptor.HasErrors)
                    {
                        lock (this.listLock)
                        {
                            SX.A(descriptors, descriptor);
                        }
                        return;
                    }
                    descriptor.ComputeSignatures();
                }));
            }
            // Parallel adds arrive in any order, so sorting by FileName here gives groups a stable
            // order in the tree.
            descriptors = Enumerable.ToList<ConfigFile>(Enumerable.OrderBy<ConfigFile, string>(descriptors, item => item.FileName));
            for (int i = 0; i < IU.A(descriptors); i++)
            {
                ConfigFile group = JU.A(descriptors, i);
                // Inside each group, configs are ordered by DisplayName, with FileName as the
                // tie-breaker.
                group.Configs = Enumerable.ToList<ServerConfig>(Enumerable.ThenBy<ServerConfig, string>(Enumerable.OrderBy<ServerConfig, string>(group.Configs, item => item.DisplayName), item => item.FileName));
                if (GH.A(group.Configs) > 0)
                {
                    for (int j = 0; j < GH.A(group.Configs); j++)
                    {
                        ServerConfig config = HH.A(group.Configs, j);
                        // Configs with HasErrors are skipped and get no node.
                        if (!config.HasErrors)
                        {
                            TreeNode parentNode = null;
                            if (SF.A(config.GroupName) > 0)
                            {
                                if (AU.A(BU.A(configTreeView)) > 0)
                                {
                                    ParallelOptions nodeOptions = RG.A();
                                    nodeOptions.MaxDegreeOfParallelism = AU.A(BU.A(configTreeView));
                                    // The top-level entries are scanned in parallel for a label
                                    // equal to GroupName. Interlocked.Exchange makes each write to
                                    // parentNode atomic. If several entries match, the last
                                    // exchange to run wins.
                                    ParallelLoopResult nodeLoopResult = PG.A(0, AU.A(BU.A(configTreeView)), nodeOptions, new Action<int>(index =>
                                    {
                                        if (EF.A(OU.A(DU.A(BU.A(this.configTreeView), index)), config.GroupName))
                                        {
                                            TreeNode previous = Interlocked.Exchange<TreeNode>(ref parentNode, DU.A(BU.A(this.configTreeView), index));
                                        }
                                    }));
                                }
                                // If no existing group entry matched, LU.A is called with
                                // GroupName on the top-level collection, and its result becomes
                                // the parent.
                                if (parentNode == null)
                                {
                                    parentNode = LU.A(BU.A(configTreeView), config.GroupName);
                                }
                            }
                            else
                            {
                                parentNode = unassignedNode;
                            }
                            // When DisplayName is set, it labels the node. Otherwise the label
                            // comes from the first NF.A piece of FileName.
                            if (SF.A(config.DisplayName) > 0)
                            {
                                parentNode = LU.A(CU.A(parentNode), config.DisplayName);
                                KU.A(parentNode, config);
                            }
                            else
                            {
                                char[] separators = BAB.A(1);
                                separators[0] = '\u001d';
                                // With more than one config in the file, " - " and MU.A of the Id
                                // are appended so the labels stay apart. Example: piece "alpha"
                                // with Id 3 gives "alpha - " followed by MU.A(3). A single config
                                // uses the piece alone.
                                if (GH.A(group.Configs) > 1)
                                {
                                    TreeNodeCollection nodes = CU.A(parentNode);
                                    string text = NF.A(config.FileName, separators)[0] + " - ";
                                    int number = config.Id;
                                    parentNode = LU.A(nodes, text + MU.A(ref number));
                                }
                                else
                                {
                                    TreeNodeCollection nodes2 = CU.A(parentNode);
                                    string text = NF.A(config.FileName, separators)[0];
                                    parentNode = LU.A(nodes2, text);
                                }
                                KU.A(parentNode, config);
                            }
                        }
                    }
                }
            }
            // When AU.A of unassignedNode's children gives 0, it is passed to HU.A with the
            // top-level collection.
            if (AU.A(CU.A(unassignedNode)) == 0)
            {
                HU.A(BU.A(this.configTreeView), unassignedNode);
            }
            // Restores the previous choice from the name and Id that SwitchLoadout saved.
            TreeNode activeNode = this.FindNode(this.settings.UserProfile.LastSelectedConfigFileName, this.settings.UserProfile.LastSelectedConfigFileId);
            if (activeNode != null)
            {
                GU.A(this.configTreeView, activeNode);
            }
            // Index 0 and index 1 of ConfigWindowSize are the two values SwitchLoadout writes from
            // HO.A.
            FS.A(this, new Size(this.settings.UserProfile.ConfigWindowSize[0], this.settings.UserProfile.ConfigWindowSize[1]));
            YN.A(this.switchButton, true);
        }

        private void VC_Shown(object sender, EventArgs e)
        {
            // Passes the switched flag, which here is false unless a switch already happened.
            MH.B(this, this.switched);
        }

        private void switchButton_Click(object sender, EventArgs e)
        {
            this.SwitchLoadout();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            ServerConfig config = null;
            ServerConfig selected = null;
            StringBuilder duplicates = default;
            // The config to delete comes from the node currently returned by PU.A.
            selected = KBB.A(EU.A(PU.A(this.configTreeView)));
            duplicates = KN.A();
            int i = 0;
            while (i < AU.A(BU.A(this.configTreeView)))
            {
                int j = 0;
                while (j < AU.A(CU.A(DU.A(BU.A(this.configTreeView), i))))
                {
                    config = KBB.A(EU.A(DU.A(CU.A(DU.A(BU.A(this.configTreeView), i)), j)));

                    // Other entries that point at the same file (same AbsolutePath, different
                    // object) are gathered as " -label" lines. Comparing by reference leaves out
                    // the selected entry itself.
                    if (EF.A(config.AbsolutePath, selected.AbsolutePath) && selected != config)
                    {
                        duplicates = VJ.A(duplicates, " -" + OU.A(DU.A(CU.A(DU.A(BU.A(this.configTreeView), i)), j)) + "\n");
                    }
                    j += 1;
                }
                i += 1;
            }
            // With no duplicates, the delete runs at once. Otherwise VO.A asks a Yes/No question
            // with No as the default, and the delete runs only on Yes.
            if (YJ.A(duplicates) == 0 || YJ.A(duplicates) > 0 && VO.A(this, YF.A(this.settings.Texts[104], JG.A(duplicates)), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                selected.Delete();
                // Every entry for the deleted file is handled, including the duplicates listed
                // above.
                this.RemoveNodes(selected.AbsolutePath);
            }
        }

        private void VC_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // QH.A(0) runs only when the form closes without a config having been chosen.
                if (!switched)
                {
                    QH.A(0);
                }
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = OL.A("Class#5 Method#8:\n" + EH.A(ex));
                throw;
            }
        }

        private void configTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A selected entry with children passes its first child to GU.A, and every other
            // expanded top-level entry collapses.
            if (AU.A(CU.A(TU.A(e))) > 0)
            {
                GU.A(this.configTreeView, DU.A(CU.A(TU.A(e)), 0));
                int i = 0;
                while (i < AU.A(BU.A(this.configTreeView)))
                {
                    if (TU.A(e) != this.configTreeView.Nodes[i] && this.configTreeView.Nodes[i].IsExpanded)
                    {
                        this.configTreeView.Nodes[i].Collapse();
                    }
                    i++;
                }
            }
            else
            {
                // For an entry without children, the comparison uses SU.A of the selected node, so
                // that entry's own top-level entry stays expanded.
                int i = 0;
                while (i < AU.A(BU.A(this.configTreeView)))
                {
                    if (SU.A(TU.A(e)) != this.configTreeView.Nodes[i] && this.configTreeView.Nodes[i].IsExpanded)
                    {
                        this.configTreeView.Nodes[i].Collapse();
                    }
                    i++;
                }
            }
        }

        private void configTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click on an entry without children chooses it immediately through SwitchLoadout.
            if (AU.A(CU.A(UU.A(e))) == 0)
            {
                GU.A(this.configTreeView, UU.A(e));
                this.SwitchLoadout();
            }
        }

        private bool FitTextSizes()
        {
            Size size = default;
            try
            {
                // The infoLabel's ZG.A value from AH.A is compared with that of the tree view's
                // LS.A size, not with the label's own. If it is larger, the label switches to
                // MetroLabelSize.Tall.
                size = AH.A(DH.A(this.infoLabel), BH.A(this.infoLabel));
                int labelTextWidth = ZG.A(ref size);
                size = LS.A(this.configTreeView);
                if (labelTextWidth > ZG.A(ref size))
                {
                    NP.A(this.infoLabel, MetroLabelSize.Tall);
                }
                // The same check on deleteButton against its own LS.A size selects
                // MetroButtonSize.Tall.
                size = AH.A(DH.A(this.deleteButton), BH.A(this.deleteButton));
                int buttonTextWidth = ZG.A(ref size);
                size = LS.A(this.deleteButton);
                if (buttonTextWidth > ZG.A(ref size))
                {
                    VU.A(this.deleteButton, MetroButtonSize.Tall);
                }
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = OL.A("Class#5 Method#11:\n" + EH.A(ex));
                throw;
            }
            // The method returns true whenever it does not throw.
            return true;
        }

        private void VC_Resize(object sender, EventArgs e)
        {
            // The tree view is kept 24 and 80 smaller than the form's YG.B and FO.B values. For
            // 616 and 547 that gives 592 by 467.
            TQ.A(configTreeView, new Size(YG.B(this) - 24, FO.B(this) - 80));
            // switchButton sits 12 and 3 in from the form edge, offset by its own extents.
            // deleteButton then sits 3 to its left, on the same second coordinate.
            EO.A(switchButton, new Point(YG.B(this) - YG.A(switchButton) - 12, FO.B(this) - FO.A(switchButton) - 3));
            Point location = JO.A(switchButton);
            int x = IO.A(ref location) - YG.A(deleteButton) - 3;
            location = JO.A(switchButton);
            EO.A(this.deleteButton, new Point(x, OO.A(ref location)));
        }

        private void SwitchLoadout()
        {
            // Every value written here is something VC_Load reads back on the next opening.
            this.settings.CurrentConfig = KBB.A(EU.A(PU.A(this.configTreeView)));
            UserProfile current = this.settings.UserProfile;
            string text = this.settings.CurrentConfig.FileName;
            char[] separators = BAB.A(1);
            separators[0] = '\u001d';
            // The name is saved as the first NF.A piece, the same form FindNode compares against.
            current.LastSelectedConfigFileName = NF.A(text, separators)[0];
            this.settings.UserProfile.LastSelectedConfigFileId = this.settings.CurrentConfig.Id;
            Size size = HO.A(this);
            this.settings.UserProfile.ConfigWindowSize[0] = ZG.A(ref size);
            size = HO.A(this);
            this.settings.UserProfile.ConfigWindowSize[1] = GO.A(ref size);
            this.settings.UserProfile.Save();
            // switched is set before US.A(this), so VC_FormClosed skips QH.A(0) on a close caused
            // by this switch.
            this.switched = true;
            US.A(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the components container that holds the style manager and the style
            // extender.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Initialises the form, including size and what components it uses
        private void InitializeComponent()
        {
            components = ES.A();
            ComponentResourceManager resources = DS.A(typeof(ServerChooser));
            configTreeView = ZU.A();
            this.styleManager = BS.A(this.components);
            this.styleExtender = AS.A(this.components);
            this.infoLabel = XR.A();
            this.deleteButton = WR.A();
            this.switchButton = WR.A();
            UR.A(this.styleManager);
            TR.A(this);
            RR.A(this.configTreeView, SR.A());
            EO.A(this.configTreeView, new Point(12, 63));
            GQ.B(this.configTreeView, "ConfigFileListBox");
            TQ.A(this.configTreeView, new Size(590, 391));
            YQ.A(this.configTreeView, 3);
            YU.A(this.configTreeView, new TreeViewEventHandler(configTreeView_AfterSelect));
            XU.A(this.configTreeView, new TreeNodeMouseClickEventHandler(configTreeView_NodeMouseClick));
            PR.A(this.styleManager, this);
            OR.A(this.styleManager, MetroColorStyle.Purple);
            NR.A(this.styleExtender, MetroThemeStyle.Dark);
            CR.A(this.infoLabel, true);
            EO.A(this.infoLabel, new Point(31, 485));
            GQ.B(this.infoLabel, "label1");
            TQ.A(this.infoLabel, new Size(557, 21));
            YQ.A(this.infoLabel, 1);
            GG.A(this.infoLabel, "");
            AR.A(infoLabel, ContentAlignment.MiddleCenter);
            EO.A(this.deleteButton, new Point(133, 521));
            GQ.B(this.deleteButton, "button2");
            TQ.A(this.deleteButton, new Size(129, 23));
            YQ.A(this.deleteButton, 5);
            GG.A(this.deleteButton, "");
            WQ.A(this.deleteButton, true);
            VQ.A(this.deleteButton, new EventHandler(deleteButton_Click));
            EO.A(this.switchButton, new Point(3, 521));
            GQ.B(this.switchButton, "button1");
            TQ.A(this.switchButton, new Size(129, 23));
            YQ.A(this.switchButton, 4);
            GG.A(this.switchButton, "");
            WQ.A(this.switchButton, true);
            VQ.A(this.switchButton, new EventHandler(switchButton_Click));
            PQ.A(this, new SizeF(6F, 13F));
            OQ.A(this, AutoScaleMode.Font);
            MQ.A(this, new Size(616, 547));
            KQ.A(LQ.A(this), this.switchButton);
            KQ.A(LQ.A(this), this.deleteButton);
            KQ.A(LQ.A(this), this.configTreeView);
            KQ.A(LQ.A(this), this.infoLabel);
            GT.A(this, false);
            IQ.A(this, WAB.A(JQ.A(resources, "$this.Icon")));
            HQ.A(this, true);
            GQ.A(this, "Form5");
            FQ.A(this, new Padding(0, 60, 0, 0));
            DQ.A(this, MetroFormShadowType.SystemShadow);
            CQ.A(this, MetroColorStyle.Purple);
            GG.A(this, "Just Sync ArmA v0.11.10");
            BQ.A(this, new FormClosedEventHandler(this.VC_FormClosed));
            AQ.A(this, new EventHandler(this.VC_Load));
            ZP.A(this, new EventHandler(this.VC_Shown));
            WU.A(this, new EventHandler(this.VC_Resize));
            XP.A(this.styleManager);
            WP.A(this, true);
            VP.A(this);
        }
    }
}
