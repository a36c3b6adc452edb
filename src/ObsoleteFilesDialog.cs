/*
 * Presents a list of paths as a checkable folder tree and, on request, processes the checked
 * entries under config.GameDirectory on a worker thread. OnFormShown starts BuildFileTree on a
 * separate thread. BuildFileTree walks the tree one path part at a time and creates missing nodes
 * through AddNode, which it reaches via VE.B. Control updates from worker code go through small
 * setter methods wrapped in delegates and handed to VE.A. The currentNodes field is the walking
 * cursor that BuildFileTree and AddNode share. DeleteButton_Click starts DeleteSelected, which
 * collects checked leaves and then works through files, their folders and the checked root
 * folders. Every method hands its exception and locals on before rethrowing.
 */
namespace A
{
	public class ObsoleteFilesDialog
		: MetroFramework.Forms.MetroForm
	{
		/// <summary>
		/// Supplies the Texts entries used as UI strings and the GameDirectory that paths are made
		/// relative to and rebuilt from.
		/// </summary>
		private SyncManager config;
		/// <summary>
		/// Holds the incoming paths while the tree is built. BuildFileTree overwrites each entry in
		/// place. DeleteButton_Click then reassigns the field, and DeleteSelected fills it with the
		/// checked paths.
		/// </summary>
		private System.Collections.Generic.List<string> files;
		/// <summary>
		/// The tree level that the current path part is looked up in. BuildFileTree resets it for
		/// each path and moves it down on a match, and AddNode moves it under each node it creates.
		/// It is written through Interlocked.Exchange because the two writers may run on different
		/// threads.
		/// </summary>
		private System.Windows.Forms.TreeNodeCollection currentNodes;
		/// <summary>
		/// Chooses between the two vertical placements of selectAllButton in OnFormResize. It is
		/// set in the constructor, which governs the layout run from OnFormLoad, and set again in
		/// OnFormShown.
		/// </summary>
		private bool questionMode;
		/// <summary>
		/// Accumulates the paths whose processing threw in DeleteSelected; its content is reported
		/// once at the end, and only if it is not empty.
		/// </summary>
		private System.Text.StringBuilder errors;

		private System.ComponentModel.IContainer components;
		private MetroFramework.Components.MetroStyleExtender styleExtender;
		private MetroFramework.Components.MetroStyleManager styleManager;
		private System.Windows.Forms.TreeView addonFileView;
		private MetroFramework.Controls.MetroButton deleteButton;
		private MetroFramework.Controls.MetroProgressBar progressBar;
		private MetroFramework.Controls.MetroButton selectAllButton;
		private System.Windows.Forms.ImageList ioImageList;
		private System.Windows.Forms.Label questionLabel;

		internal ObsoleteFilesDialog(SyncManager config, System.Collections.Generic.List<string> files)
		{
			this.config = config;
			this.files = files;
			// Set before InitializeComponent so that any layout triggered while the form is being
			// built already has a mode to read.
			questionMode = VD.A(50168) != 0;
			errors = new System.Text.StringBuilder();
			this.InitializeComponent();
		}

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			System.Exception failure = default;

			try
			{
				try
				{
					GG.A(this, config.Texts[VD.A(49424)]);
					GG.A(questionLabel, config.Texts[VD.A(49428)]);
					GG.A(selectAllButton, config.Texts[VD.A(49432)]);
					GG.A(deleteButton, config.Texts[66]);
					FS.A(this, new System.Drawing.Size(YG.B(this), VD.A(49436)));
					// Runs the layout once by hand so the controls are positioned from the size
					// just applied, before any real resize event arrives.
					OnFormResize((object)null, PBB.A);
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#1:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.F(ex, (object)this, sender, (object)e, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Starts the tree build on a separate thread so the form stays responsive while many paths
		/// are inserted. The progress bar receives its maximum from the path count first, so the
		/// per-path values BuildFileTree reports fall within that range.
		/// </summary>
		private void OnFormShown(object sender, System.EventArgs e)
		{
			System.Threading.Thread worker = default;
			System.Exception failure = default;

			try
			{
				try
				{
					MH.B(this, VD.A(49440) != 0);
					questionMode = VD.A(49444) != 0;
					FV.A(progressBar, VD.A(49448));
					EV.A(progressBar, HF.A(files));
					CV.A(questionLabel, DV.A((MetroFramework.MetroLabelSize)VD.A(49452), (MetroFramework.MetroLabelWeight)VD.A(49456)));
					worker = ZH.A(new System.Threading.ThreadStart(this.BuildFileTree));
					YH.B(worker);
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#2:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.C(ex, (object)this, sender, (object)e, (object)worker, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Runs off the UI thread. For each path it rewrites the entry, splits it into parts and
		/// descends from the root collection. An existing node with the same text is followed, and
		/// a missing part is created through AddNode. For example, if parts a, b, c arrive and only
		/// a exists, it follows a, then creates b and c. Because AddNode moves currentNodes under
		/// each new node, c is created beneath b. Once all paths are done, the final progress value
		/// and the enabled flags for the three controls are dispatched.
		/// </summary>
		private void BuildFileTree()
		{
			int fileIndex = default;
			string[] parts = default;
			int partIndex = default;
			System.Windows.Forms.TreeNode node = default;
			System.Exception failure = default;

			try
			{
				try
				{
					fileIndex = VD.A(49460);
					while (fileIndex < HF.A(files))
					{
						// The entry is replaced before it is split, so the split, the later node
						// texts and the list itself all use the rewritten form derived from
						// config.GameDirectory.
						KH.A(files, fileIndex, AI.A(SG.A(KF.A(files, fileIndex), config.GameDirectory, string.Empty), VD.A(49464), VD.A(49468)));
						string relativePath = KF.A(files, fileIndex);
						char[] separators = BAB.A(VD.A(49472));
						separators[VD.A(49476)] = (char)VD.A(49480);
						parts = NF.A(relativePath, separators);
						// Each path restarts at the top level; without this reset, a path's first
						// part would be looked up under the previous path's last node.
						System.Threading.Interlocked.Exchange<System.Windows.Forms.TreeNodeCollection>(ref currentNodes, BU.A(addonFileView));
						partIndex = VD.A(49484);
						while (partIndex < (int)CAB.A(parts))
						{
							// Reads currentNodes as left by the previous part, so the descent
							// relies on AddNode having updated the cursor before the next part is
							// looked up.
							node = this.FindNode(currentNodes, parts[partIndex]);
							if (node == null)
							{
								// Only the final part is passed the image value used in the first
								// branch; every earlier part is treated as a folder level and gets
								// the other value.
								if (partIndex == (int)CAB.A(parts) - VD.A(49488))
								{
									object[] fileArgs = ZZ.A(VD.A(49492));
									fileArgs[VD.A(49496)] = currentNodes;
									fileArgs[VD.A(49500)] = parts[partIndex];
									fileArgs[VD.A(49504)] = (object)VD.A(49508);
									VE.B(this, new ObsoleteFilesDialog.AddNodeCallback(this.AddNode), fileArgs);
								}
								else
								{
									object[] folderArgs = ZZ.A(VD.A(49512));
									folderArgs[VD.A(49516)] = currentNodes;
									folderArgs[VD.A(49520)] = parts[partIndex];
									folderArgs[VD.A(49524)] = (object)VD.A(49528);
									VE.B(this, new ObsoleteFilesDialog.AddNodeCallback(this.AddNode), folderArgs);
								}
							}
							else
							{
								System.Threading.Interlocked.Exchange<System.Windows.Forms.TreeNodeCollection>(ref currentNodes, CU.A(node));
							}
							partIndex += VD.A(49532);
						}
						object[] progressArgs = ZZ.A(VD.A(49536));
						progressArgs[VD.A(49540)] = (object)(fileIndex + VD.A(49544));
						VE.A(progressBar, new System.Action<int>(this.SetTreeProgress), progressArgs);
						fileIndex += VD.A(49548);
					}
					object[] doneArgs = ZZ.A(VD.A(49552));
					doneArgs[VD.A(49556)] = (object)VD.A(49560);
					VE.A(progressBar, new System.Action<int>(this.SetTreeProgressDone), doneArgs);
					object[] selectAllArgs = ZZ.A(VD.A(49564));
					selectAllArgs[VD.A(49568)] = (object)(VD.A(49572) != 0);
					VE.A(selectAllButton, new System.Action<bool>(this.SetSelectAllEnabled), selectAllArgs);
					object[] treeArgs = ZZ.A(VD.A(49576));
					treeArgs[VD.A(49580)] = (object)(VD.A(49584) != 0);
					VE.A(addonFileView, new System.Action<bool>(this.SetTreeEnabled), treeArgs);
					object[] deleteArgs = ZZ.A(VD.A(49588));
					deleteArgs[VD.A(49592)] = (object)(VD.A(49596) != 0);
					VE.A(deleteButton, new System.Action<bool>(this.SetDeleteEnabled), deleteArgs);
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#3:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.G(ex, (object)this, (object)fileIndex, (object)parts, (object)partIndex, (object)node, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Linear search of one level only, with no recursion. It returns the first node whose text
		/// matches, so duplicate texts at the same level resolve to the earliest node. Otherwise it
		/// returns LBB.A, and BuildFileTree treats a null result as not found.
		/// </summary>
		private System.Windows.Forms.TreeNode FindNode(System.Windows.Forms.TreeNodeCollection nodes, string text)
		{
			int index = default;

			try
			{
				index = VD.A(49600);
				while (index < AU.A(nodes))
				{
					if (EF.A(OU.A(DU.A(nodes, index)), text))
					{
						return DU.A(nodes, index);
					}
					index += VD.A(49604);
				}
				return LBB.A;
			}
			catch (System.Exception ex)
			{
				QE.F(ex, (object)this, (object)nodes, (object)text, (object)index);
				throw;
			}
		}

		/// <summary>
		/// Called through the AddNodeCallback delegate. It creates the node in the given
		/// collection, applies the image value, and moves currentNodes under the new node so the
		/// next part of the same path is added below it.
		/// </summary>
		private void AddNode(System.Windows.Forms.TreeNodeCollection nodes, string text, int imageIndex)
		{
			System.Windows.Forms.TreeNode node = default;
			System.Exception failure = default;

			try
			{
				try
				{
					node = LU.A(nodes, text);
					GV.A(node, imageIndex);
					System.Threading.Interlocked.Exchange<System.Windows.Forms.TreeNodeCollection>(ref currentNodes, CU.A(node));
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#5:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.G(ex, (object)this, (object)nodes, (object)text, (object)imageIndex, (object)node, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Keeps checks consistent in both directions. A node with children pushes its state down
		/// through SetChildrenChecked. Then the children of the node reached through SU.A are
		/// scanned, and that node's state is set depending on whether all of them, or none of them,
		/// are checked.
		/// </summary>
		private void AddonFileView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			bool allChecked = default;
			int siblingIndex = default, checkedIndex = default;
			System.Exception failure = default;

			try
			{
				try
				{
					// If a check change made in code reaches here, WinForms reports it with
					// TreeViewAction.Unknown. Skipping that case stops the cascades below from
					// re-running this logic for every node they touch.
					if (KV.A(e) != System.Windows.Forms.TreeViewAction.Unknown)
					{
						if (AU.A(CU.A(TU.A(e))) > VD.A(49608))
						{
							this.SetChildrenChecked(TU.A(e), IV.A(TU.A(e)));
						}
						if (JV.A(TU.A(e)) > VD.A(49612))
						{
							allChecked = VD.A(49616) != 0;
							siblingIndex = VD.A(49620);
							while (siblingIndex < AU.A(CU.A(SU.A(TU.A(e)))))
							{
								if (!IV.A(DU.A(CU.A(SU.A(TU.A(e))), siblingIndex)))
								{
									allChecked = VD.A(49624) != 0;
									// Setting the index to the count ends the loop after the step
									// is added, acting as a break once one unchecked sibling is
									// found.
									siblingIndex = AU.A(CU.A(SU.A(TU.A(e))));
								}
								siblingIndex += VD.A(49628);
							}
							if (allChecked)
							{
								HV.A(SU.A(TU.A(e)), VD.A(49632) != 0);
							}
							else
							{
								checkedIndex = VD.A(49636);
								while (checkedIndex < AU.A(CU.A(SU.A(TU.A(e)))))
								{
									if (IV.A(DU.A(CU.A(SU.A(TU.A(e))), checkedIndex)))
									{
										allChecked = VD.A(49640) != 0;
										// Same early exit: one checked sibling is enough, so the
										// remaining siblings are not scanned.
										checkedIndex = AU.A(CU.A(SU.A(TU.A(e))));
									}
									checkedIndex += VD.A(49644);
								}
								if (!allChecked)
								{
									HV.A(SU.A(TU.A(e)), VD.A(49648) != 0);
								}
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#6:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.D(ex, (object)this, sender, (object)e, (object)allChecked, (object)siblingIndex, (object)checkedIndex, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Recursive. Only children whose state differs from isChecked are changed, and only those
		/// changed children are descended into, so a subtree whose root already matches is not
		/// visited.
		/// </summary>
		private void SetChildrenChecked(System.Windows.Forms.TreeNode parent, bool isChecked)
		{
			int index = default;
			System.Exception failure = default;

			try
			{
				try
				{
					index = VD.A(49652);
					while (index < AU.A(CU.A(parent)))
					{
						if (IV.A(DU.A(CU.A(parent), index)) != isChecked)
						{
							HV.A(DU.A(CU.A(parent), index), isChecked);
							if (AU.A(CU.A(DU.A(CU.A(parent), index))) > VD.A(49656))
							{
								this.SetChildrenChecked(DU.A(CU.A(parent), index), isChecked);
							}
						}
						index += VD.A(49660);
					}
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#7:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.C(ex, (object)this, (object)parent, (object)isChecked, (object)index, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Passes the collapsed node to GV.A, the same call AddNode uses to apply an image index,
		/// so collapsing and expanding each switch the node's image value.
		/// </summary>
		private void AddonFileView_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				GV.A(TU.A(e), VD.A(49664));
			}
			catch (System.Exception ex)
			{
				QE.B(ex, (object)this, sender, (object)e);
				throw;
			}
		}

		private void AddonFileView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				GV.A(TU.A(e), VD.A(49668));
			}
			catch (System.Exception ex)
			{
				QE.B(ex, (object)this, sender, (object)e);
				throw;
			}
		}

		/// <summary>
		/// Toggles between two modes. The branch depends on comparing DH.A of the button with one
		/// Texts entry, and each branch ends by writing a Texts entry to the button, so the next
		/// click's branch depends on what this click wrote. Each branch applies one value to every
		/// root node and cascades it to that node's children.
		/// </summary>
		private void SelectAllButton_Click(object sender, System.EventArgs e)
		{
			int index = default, otherIndex = default;
			System.Exception failure = default;

			try
			{
				try
				{
					if (EF.A(DH.A(selectAllButton), config.Texts[VD.A(49672)]))
					{
						index = VD.A(49676);
						while (index < AU.A(BU.A(addonFileView)))
						{
							HV.A(DU.A(BU.A(addonFileView), index), VD.A(49680) != 0);
							if (AU.A(CU.A(DU.A(BU.A(addonFileView), index))) > VD.A(49684))
							{
								this.SetChildrenChecked(DU.A(BU.A(addonFileView), index), VD.A(49688) != 0);
							}
							index += VD.A(49692);
						}
						GG.A(selectAllButton, config.Texts[VD.A(49696)]);
					}
					else
					{
						otherIndex = VD.A(49700);
						while (otherIndex < AU.A(BU.A(addonFileView)))
						{
							HV.A(DU.A(BU.A(addonFileView), otherIndex), VD.A(49704) != 0);
							if (AU.A(CU.A(DU.A(BU.A(addonFileView), otherIndex))) > VD.A(49708))
							{
								this.SetChildrenChecked(DU.A(BU.A(addonFileView), otherIndex), VD.A(49712) != 0);
							}
							otherIndex += VD.A(49716);
						}
						GG.A(selectAllButton, config.Texts[VD.A(49720)]);
					}
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#10:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.G(ex, (object)this, sender, (object)e, (object)index, (object)otherIndex, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Enforces minimum form dimensions, then chains the layout downward: label, button, tree,
		/// progress bar, delete button. Each step reads the location and size of the control placed
		/// before it, so the statements must stay in this order. For example, with the tree at x 20
		/// and 500 wide and a delete button 100 wide, deleteLeft is 520 − 100 = 420, right-aligning
		/// the button with the tree.
		/// </summary>
		private void OnFormResize(object sender, System.EventArgs e)
		{
			System.Drawing.Size size = default;
			System.Drawing.Point location = default;
			System.Exception failure = default;

			try
			{
				try
				{
					size = HO.A(this);
					// Both dimensions are checked separately, and the size is read again after
					// each adjustment, so the second check sees the result of the first.
					if (GO.A(ref size) < VD.A(49724))
					{
						FS.A(this, new System.Drawing.Size(YG.B(this), VD.A(49728)));
					}
					size = HO.A(this);
					if (ZG.A(ref size) < VD.A(49732))
					{
						FS.A(this, new System.Drawing.Size(VD.A(49736), FO.B(this)));
					}
					size = HO.A(this);
					MV.A(questionLabel, new System.Drawing.Size(ZG.A(ref size) - VD.A(49740), VD.A(49744)));
					size = HO.A(this);
					LV.A(questionLabel, new System.Drawing.Size(ZG.A(ref size) - VD.A(49748), VD.A(49752)));
					size = HO.A(this);
					TQ.A(questionLabel, new System.Drawing.Size(ZG.A(ref size) - VD.A(49756), VD.A(49760)));
					// In question mode the button sits below the whole label (label top plus label
					// height) and is offset by its own height. Otherwise it is placed relative to
					// the label's top alone, plus a fixed gap.
					if (questionMode)
					{
						location = JO.A(selectAllButton);
						int buttonLeft = IO.A(ref location);
						location = JO.A(questionLabel);
						int labelTop = OO.A(ref location);
						size = LS.A(questionLabel);
						int labelBottom = labelTop + GO.A(ref size);
						size = LS.A(selectAllButton);
						EO.A(selectAllButton, new System.Drawing.Point(buttonLeft, labelBottom + GO.A(ref size)));
					}
					else
					{
						location = JO.A(selectAllButton);
						int buttonLeft = IO.A(ref location);
						location = JO.A(questionLabel);
						int labelTop = OO.A(ref location);
						size = LS.A(selectAllButton);
						EO.A(selectAllButton, new System.Drawing.Point(buttonLeft, labelTop + GO.A(ref size) + VD.A(49764)));
					}
					location = JO.A(selectAllButton);
					int treeLeft = IO.A(ref location);
					location = JO.A(selectAllButton);
					int buttonTop = OO.A(ref location);
					size = LS.A(selectAllButton);
					EO.A(addonFileView, new System.Drawing.Point(treeLeft, buttonTop + GO.A(ref size) + VD.A(49768)));
					// The tree is sized from the form's size minus fixed margins, so the progress
					// bar and delete button positioned after it follow its new bounds.
					TQ.A(addonFileView, new System.Drawing.Size(YG.B(this) - VD.A(49772), FO.B(this) - VD.A(49776)));
					location = JO.A(addonFileView);
					int progressLeft = IO.A(ref location);
					location = JO.A(addonFileView);
					int treeTop = OO.A(ref location);
					size = LS.A(addonFileView);
					EO.A(progressBar, new System.Drawing.Point(progressLeft, treeTop + GO.A(ref size) + VD.A(49780)));
					size = LS.A(addonFileView);
					int treeWidth = ZG.A(ref size);
					size = LS.A(progressBar);
					TQ.A(progressBar, new System.Drawing.Size(treeWidth, GO.A(ref size)));
					location = JO.A(addonFileView);
					int treeX = IO.A(ref location);
					size = LS.A(addonFileView);
					int treeRight = treeX + ZG.A(ref size);
					size = LS.A(deleteButton);
					int deleteLeft = treeRight - ZG.A(ref size);
					int formHeight = FO.B(this);
					size = LS.A(deleteButton);
					EO.A(deleteButton, new System.Drawing.Point(deleteLeft, formHeight - GO.A(ref size) - VD.A(49784)));
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#11:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.G(ex, (object)this, sender, (object)e, (object)size, (object)location, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Passes all three controls to YN.A, the same call the Set...Enabled setters use, before
		/// the worker starts so nothing can be re-clicked or re-checked mid-run. files is
		/// reassigned from TF.A so DeleteSelected starts from a fresh list rather than the paths
		/// used to build the tree.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			System.Threading.Thread worker = default;
			System.Exception failure = default;

			try
			{
				try
				{
					YN.A(selectAllButton, VD.A(49788) != 0);
					YN.A(addonFileView, VD.A(49792) != 0);
					YN.A(deleteButton, VD.A(49796) != 0);
					files = TF.A();
					worker = ZH.A(new System.Threading.ThreadStart(this.DeleteSelected));
					YH.B(worker);
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#12:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.C(ex, (object)this, sender, (object)e, (object)worker, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Works in four phases with one running progress scale. It first scans the root nodes,
		/// then processes each collected file, then each file's folder when that folder has no
		/// entries, then each checked root folder. With R roots and F files, the delete phase
		/// reports R + index + a constant and the folder phase R + F + index + a constant.
		/// </summary>
		private void DeleteSelected()
		{
			int nodeIndex = default, fileIndex = default, folderIndex = default, rootIndex = default;
			string[] remaining = default;
			System.Exception failure = default;

			try
			{
				try
				{
					object[] maximumArgs = ZZ.A(VD.A(49800));
					// Computed before the scan, while files is still empty, so this maximum
					// reflects the root count only.
					maximumArgs[VD.A(49804)] = (object)(AU.A(BU.A(addonFileView)) + HF.A(files) * VD.A(49808));
					VE.A(progressBar, new System.Action<int>(this.SetProgressMaximum), maximumArgs);
					nodeIndex = VD.A(49812);
					while (nodeIndex < AU.A(BU.A(addonFileView)))
					{
						object[] scanArgs = ZZ.A(VD.A(49816));
						scanArgs[VD.A(49820)] = (object)(nodeIndex + VD.A(49824));
						VE.A(progressBar, new System.Action<int>(SetScanProgress), scanArgs);
						// A root with children is searched recursively. A root without children
						// counts as a file in its own right when checked, and its path is built
						// from GameDirectory, a backslash and its text.
						if (AU.A(CU.A(DU.A(BU.A(addonFileView), nodeIndex))) > VD.A(49828))
						{
							this.CollectCheckedFiles(CU.A(DU.A(BU.A(addonFileView), nodeIndex)));
						}
						else if (IV.A(DU.A(BU.A(addonFileView), nodeIndex)))
						{
							MF.A(files, GF.A(config.GameDirectory, "\\", OU.A(DU.A(BU.A(addonFileView), nodeIndex))));
						}
						nodeIndex += VD.A(49832);
					}
					// The maximum set above counted no files yet: the checked files are known once the tree has been scanned
					maximumArgs[VD.A(49804)] = (object)(AU.A(BU.A(addonFileView)) + HF.A(files) * VD.A(49808));
					VE.A(progressBar, new System.Action<int>(this.SetProgressMaximum), maximumArgs);
					fileIndex = VD.A(49836);
					while (fileIndex < HF.A(files))
					{
						object[] deleteArgs = ZZ.A(VD.A(49840));
						deleteArgs[VD.A(49844)] = AU.A(BU.A(addonFileView)) + fileIndex + VD.A(49848);
						VE.A(progressBar, new System.Action<int>(SetDeleteProgress), deleteArgs);
						// Each file has its own try, so one failure is recorded in errors and the
						// loop carries on with the remaining files.
						try
						{
							JH.A(KF.A(files, fileIndex));
						}
						catch
						{
							VJ.A(errors, JF.A(KF.A(files, fileIndex), "\n"));
						}
						fileIndex += VD.A(49852);
					}
					folderIndex = VD.A(49856);
					while (folderIndex < HF.A(files))
					{
						object[] cleanupArgs = ZZ.A(VD.A(49860));
						cleanupArgs[VD.A(49864)] = AU.A(BU.A(addonFileView)) + HF.A(files) + folderIndex + VD.A(49868);
						VE.A(progressBar, new System.Action<int>(SetCleanupProgress), cleanupArgs);
						if (HI.A(WG.A(KF.A(files, folderIndex))))
						{
							// A folder is only passed to NJ.A when VG.A lists no entries under it,
							// so a folder that still holds files is left alone.
							if ((int)CAB.A(VG.A(WG.A(KF.A(files, folderIndex)), "*.*", (System.IO.SearchOption)VD.A(49872))) == 0)
							{
								try
								{
									NJ.A(WG.A(KF.A(files, folderIndex)), VD.A(49876) != 0);
								}
								catch
								{
									VJ.A(errors, JF.A(WG.A(KF.A(files, folderIndex)), "\n"));
								}
							}
						}
						folderIndex += VD.A(49880);
					}
					rootIndex = VD.A(49884);
					while (rootIndex < AU.A(BU.A(addonFileView)))
					{
						if (IV.A(DU.A(BU.A(addonFileView), rootIndex)))
						{
							if (HI.A(GF.A(config.GameDirectory, "\\", OU.A(DU.A(BU.A(addonFileView), rootIndex)))))
							{
								remaining = VG.A(GF.A(config.GameDirectory, "\\", OU.A(DU.A(BU.A(addonFileView), rootIndex))), "*.*", (System.IO.SearchOption)VD.A(49888));
								// A checked root folder qualifies when nothing is left in it, or
								// when exactly the listed number of entries remain and the first
								// one matches jsa_version.txt under the given comparison.
								if ((int)CAB.A(remaining) == 0 || (int)CAB.A(remaining) == VD.A(49892) && RI.A(remaining[VD.A(49896)], "jsa_version.txt", (System.StringComparison)VD.A(49900)))
								{
									try
									{
										NJ.A(GF.A(config.GameDirectory, "\\", OU.A(DU.A(BU.A(addonFileView), rootIndex))), VD.A(49904) != 0);
									}
									catch
									{
										VJ.A(errors, ZF.A(config.GameDirectory, "\\", OU.A(DU.A(BU.A(addonFileView), rootIndex)), "\n"));
									}
								}
							}
						}
						rootIndex += VD.A(49908);
					}
					// Reports only when at least one path failed; all failures appear together in
					// a single message built from a Texts entry.
					if (SF.A(JG.A(errors)) > VD.A(49912))
					{
						OL.A(YF.A(config.Texts[VD.A(49916)], JG.A(errors)));
					}
					// The finishing step is handed to QK.B as a MethodInvoker instead of being
					// called directly from this worker thread.
					QK.B(this, new System.Windows.Forms.MethodInvoker(this.FinishDeletion));
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#13:\n", EH.A(failure)));
					throw;
				}
			}
			catch (System.Exception ex)
			{
				QE.D(ex, (object)this, (object)nodeIndex, (object)fileIndex, (object)folderIndex, (object)rootIndex, (object)remaining, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Depth-first walk. Nodes with children are descended into and never added themselves, and
		/// only checked leaves add a path. The path is built from GameDirectory, a backslash and
		/// OV.A of the node, where the root-level case in DeleteSelected uses OU.A.
		/// </summary>
		private bool CollectCheckedFiles(System.Windows.Forms.TreeNodeCollection nodes)
		{
			int index = default;
			System.Exception failure = default;

			try
			{
				try
				{
					index = VD.A(49920);
					while (index < AU.A(nodes))
					{
						if (AU.A(CU.A(DU.A(nodes, index))) > VD.A(49924))
						{
							this.CollectCheckedFiles(CU.A(DU.A(nodes, index)));
						}
						else if (IV.A(DU.A(nodes, index)))
						{
							MF.A(files, GF.A(config.GameDirectory, "\\", OV.A(DU.A(nodes, index))));
						}
						index += VD.A(49928);
					}
				}
				catch (System.Exception ex)
				{
					failure = ex;
					OL.A(JF.A("Class#7 Method#14:\n", EH.A(failure)));
					throw;
				}
				return VD.A(49932) != 0;
			}
			catch (System.Exception ex)
			{
				QE.F(ex, (object)this, (object)nodes, (object)index, (object)failure);
				throw;
			}
		}

		/// <summary>
		/// Standard WinForms pattern: the component container is released only on an explicit
		/// dispose, and base.Dispose always runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						GL.A(components);
					}
				}
				base.Dispose(disposing);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)disposing);
				throw;
			}
		}

		/// <summary>
		/// Creates the controls, the style components and the image list, and sets their initial
		/// bounds, names and flags. It attaches the image keys File.png, Folder.png and
		/// FolderClosed.png. It hands the tree's check, expand and collapse handlers, the two
		/// button click handlers and the form's Load, Shown and Resize handlers to the framework
		/// calls as delegates.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = default;

			try
			{
				components = ES.A();
				resources = DS.A(FP.A(NBB.A()));
				styleExtender = AS.A(components);
				styleManager = BS.A(components);
				addonFileView = ZU.A();
				ioImageList = DW.A(components);
				selectAllButton = WR.A();
				progressBar = YR.A();
				deleteButton = WR.A();
				questionLabel = CW.A();
				UR.A(styleManager);
				TR.A(this);
				NR.A(styleExtender, (MetroFramework.MetroThemeStyle)VD.A(49936));
				PR.A(styleManager, this);
				OR.A(styleManager, (MetroFramework.MetroColorStyle)VD.A(49940));
				RR.A(addonFileView, SR.A());
				BW.A(addonFileView, VD.A(49944) != 0);
				YN.A(addonFileView, VD.A(49948) != 0);
				AW.A(addonFileView, VD.A(49952));
				ZV.A(addonFileView, ioImageList);
				EO.A(addonFileView, new System.Drawing.Point(VD.A(49956), VD.A(49960)));
				GQ.B(addonFileView, "AddonFileView");
				YV.A(addonFileView, VD.A(49964));
				TQ.A(addonFileView, new System.Drawing.Size(VD.A(49968), VD.A(49972)));
				YQ.A(addonFileView, VD.A(49976));
				XV.A(addonFileView, new System.Windows.Forms.TreeViewEventHandler(this.AddonFileView_AfterCheck));
				WV.A(addonFileView, new System.Windows.Forms.TreeViewEventHandler(this.AddonFileView_AfterExpand));
				VV.A(addonFileView, new System.Windows.Forms.TreeViewEventHandler(this.AddonFileView_AfterCollapse));
				UV.A(ioImageList, OBB.A(JQ.A(resources, "IOImageList.ImageStream")));
				SV.A(ioImageList, TV.A());
				// ObsoleteFilesDialog.resx holds no IOImageList.ImageStream (the file and folder pictures): blank stand-ins carry the three keys
				while (ioImageList.Images.Count < 3) { ioImageList.Images.Add(new System.Drawing.Bitmap(16, 16)); }
				QV.A(RV.A(ioImageList), VD.A(49980), "File.png");
				QV.A(RV.A(ioImageList), VD.A(49984), "Folder.png");
				QV.A(RV.A(ioImageList), VD.A(49988), "FolderClosed.png");
				YN.A(selectAllButton, VD.A(49992) != 0);
				EO.A(selectAllButton, new System.Drawing.Point(VD.A(49996), VD.A(50000)));
				GQ.B(selectAllButton, "SelectAllButton");
				TQ.A(selectAllButton, new System.Drawing.Size(VD.A(50004), VD.A(50008)));
				YQ.A(selectAllButton, VD.A(50012));
				GG.A(selectAllButton, "");
				WQ.A(selectAllButton, VD.A(50016) != 0);
				VQ.A(selectAllButton, new System.EventHandler(this.SelectAllButton_Click));
				EO.A(progressBar, new System.Drawing.Point(VD.A(50020), VD.A(50024)));
				GQ.B(progressBar, "ProgressBar1");
				TQ.A(progressBar, new System.Drawing.Size(VD.A(50028), VD.A(50032)));
				ER.A(progressBar, (MetroFramework.MetroColorStyle)VD.A(50036));
				YQ.A(progressBar, VD.A(50040));
				YN.A(deleteButton, VD.A(50044) != 0);
				EO.A(deleteButton, new System.Drawing.Point(VD.A(50048), VD.A(50052)));
				GQ.B(deleteButton, "DeleteButton");
				TQ.A(deleteButton, new System.Drawing.Size(VD.A(50056), VD.A(50060)));
				YQ.A(deleteButton, VD.A(50064));
				GG.A(deleteButton, "");
				WQ.A(deleteButton, VD.A(50068) != 0);
				VQ.A(deleteButton, new System.EventHandler(DeleteButton_Click));
				CR.A(questionLabel, VD.A(50072) != 0);
				EO.A(questionLabel, new System.Drawing.Point(VD.A(50076), VD.A(50080)));
				LV.A(questionLabel, new System.Drawing.Size(VD.A(50084), VD.A(50088)));
				MV.A(questionLabel, new System.Drawing.Size(VD.A(50092), VD.A(50096)));
				GQ.B(questionLabel, "QuestionLabel");
				TQ.A(questionLabel, new System.Drawing.Size(VD.A(50100), VD.A(50104)));
				YQ.A(questionLabel, VD.A(50108));
				GG.A(questionLabel, "");
				PQ.A(this, new System.Drawing.SizeF(VD.atu(50112), VD.atu(50116)));
				OQ.A(this, (System.Windows.Forms.AutoScaleMode)VD.A(50120));
				MQ.A(this, new System.Drawing.Size(VD.A(50124), VD.A(50128)));
				KQ.A(LQ.A(this), questionLabel);
				KQ.A(LQ.A(this), deleteButton);
				KQ.A(LQ.A(this), progressBar);
				KQ.A(LQ.A(this), selectAllButton);
				KQ.A(LQ.A(this), addonFileView);
				GT.A(this, VD.A(50132) != 0);
				IQ.A(this, WAB.A(JQ.A(resources, "$this.Icon")));
				HQ.A(this, VD.A(50136) != 0);
				GQ.A(this, "Form7");
				FQ.A(this, new System.Windows.Forms.Padding(VD.A(50140), VD.A(50144), VD.A(50148), VD.A(50152)));
				DQ.A(this, (MetroFramework.Forms.MetroFormShadowType)VD.A(50156));
				CQ.A(this, (MetroFramework.MetroColorStyle)VD.A(50160));
				GG.A(this, "");
				AQ.A(this, new System.EventHandler(this.OnFormLoad));
				ZP.A(this, new System.EventHandler(this.OnFormShown));
				PV.A(this, new System.EventHandler(this.OnFormResize));
				XP.A(styleManager);
				WP.A(this, VD.A(50164) != 0);
				VP.A(this);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)resources);
				throw;
			}
		}

		/// <summary>
		/// Each setter passes a single value to one control and is wrapped in a delegate so worker
		/// code can hand it to VE.A instead of touching the control itself.
		/// </summary>
		private void SetTreeProgress(int value)
		{
			try
			{
				EW.A(progressBar, value);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)value);
				throw;
			}
		}

		private void SetTreeProgressDone(int value)
		{
			try
			{
				EW.A(progressBar, value);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)value);
				throw;
			}
		}

		private void SetSelectAllEnabled(bool enabled)
		{
			try
			{
				YN.A(selectAllButton, enabled);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)enabled);
				throw;
			}
		}

		private void SetTreeEnabled(bool enabled)
		{
			try
			{
				YN.A(addonFileView, enabled);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)enabled);
				throw;
			}
		}

		private void SetDeleteEnabled(bool enabled)
		{
			try
			{
				YN.A(deleteButton, enabled);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)enabled);
				throw;
			}
		}

		/// <summary>
		/// Used twice by DeleteSelected: once before the scan and again once the checked files are
		/// known.
		/// </summary>
		private void SetProgressMaximum(int maximum)
		{
			try
			{
				EV.A(progressBar, maximum);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)maximum);
				throw;
			}
		}

		private void SetScanProgress(int value)
		{
			try
			{
				EW.A(progressBar, value);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)value);
				throw;
			}
		}

		private void SetDeleteProgress(int value)
		{
			try
			{
				EW.A(progressBar, value);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)value);
				throw;
			}
		}

		private void SetCleanupProgress(int value)
		{
			try
			{
				EW.A(progressBar, value);
			}
			catch (System.Exception ex)
			{
				QE.E(ex, (object)this, (object)value);
				throw;
			}
		}

		/// <summary>
		/// Reached through QK.B at the very end of DeleteSelected, after every phase and the error
		/// report.
		/// </summary>
		private void FinishDeletion()
		{
			try
			{
				US.A(this);
			}
			catch (System.Exception ex)
			{
				QE.A(ex, (object)this);
				throw;
			}
		}

		/// <summary>
		/// Its signature matches AddNode, which lets BuildFileTree pass AddNode and its three
		/// arguments to VE.B.
		/// </summary>
		protected delegate void AddNodeCallback(System.Windows.Forms.TreeNodeCollection treeNodes, string nodeText, int imageIndex);
	}
}
