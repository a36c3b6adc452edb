/*
 * Keeps a per-server cache of synced files (path, size, fingerprint, Md5), reads and writes it as
 * a text file under AppDataPath\UpdateCache, and links each entry to the owner's file definitions
 * whose archive paths match the entry's folder key. UpdateCache holds the entries under syncRoot,
 * and UpdateCacheEntry.Match does the linking, sometimes in parallel over groups and files.
 * RegistrySearch.A picks a folder from registry values when the expected files are found there.
 * WD.A builds resourceMap from an encoded table and registers ResolveAssembly, which loads
 * embedded assemblies on request and caches them in loadedAssemblies. Most members pass their
 * locals to QE and rethrow when an exception escapes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;


namespace A
{
	internal sealed partial class SyncManager
	{
		private sealed partial class RegistrySearch
		{
			/// <summary>
			/// Stores the chosen folder in C when one qualifies; C is left untouched when nothing
			/// qualifies or a lookup throws.
			/// </summary>
			internal void A(int hive)
			{
				RegistryKey key = null;
				string[] subKeyNames = null;
				string folder = null;
				string found = null;
				int fileIndex = 0;
				int otherIndex = 0;

				try
				{
					try
					{
						key = YBB.A;

						if (hive == 0)
						{
							// hive 0 selects LocalMachine and any other value selects CurrentUser;
							// the same rule is applied again for each subkey below.
							key = VI.A(Microsoft.Win32.Registry.LocalMachine, uz, VD.A(53404) != 0);
						}
						else
						{
							key = VI.A(Microsoft.Win32.Registry.CurrentUser, uz, VD.A(53408) != 0);
						}

						if (key != null)
						{
							if (va)
							{
								// The subkey names are read before MX.A is called on the parent
								// key, so the loop below works only from this array and opens each
								// subkey again by its full path.
								subKeyNames = OX.A(key);
								MX.A(key);

								int from = VD.A(53412);
								int to = (int)CAB.A(subKeyNames);
								ParallelOptions options = RG.A();
								QG.A(options, (int)CAB.A(subKeyNames));

								// In subkey mode every subkey under uz is checked at the same
								// time, and each qualifying one writes its folder into the shared
								// field C.
								ParallelLoopResult result = PG.A(from, to, options, new Action<int>(delegate(int index)
								{
									string subFolder = null;
									string subFound = null;
									int i = 0;
									int j = 0;

									try
									{
										// Failures for one subkey, such as a missing value, are
										// swallowed by the empty catch, so the other subkeys are
										// still checked.
										try
										{
											RegistryKey subKey;

											if (hive == 0)
											{
												subKey = VI.A(Microsoft.Win32.Registry.LocalMachine, GF.A(uz, "\\", subKeyNames[index]), VD.A(53432) != 0);
											}
											else
											{
												subKey = VI.A(Microsoft.Win32.Registry.CurrentUser, GF.A(uz, "\\", subKeyNames[index]), VD.A(53436) != 0);
											}

											// The folder is the value named B read from the subkey
											// and passed through JG.A; the subkey is closed once
											// that value is read.
											subFolder = JG.A(NX.A(subKey, B));
											subFound = subFolder;
											MX.A(subKey);

											// When vb is set, every name in vc must exist in the
											// folder, and the first missing file turns subFound
											// into the MAB.A miss marker. Example: if vc holds two
											// names and only the first exists, the folder is
											// rejected.
											if (vb)
											{
												i = VD.A(53440);

												while (i < (int)CAB.A(vc))
												{
													if (!FF.A(GF.A(subFolder, "\\", vc[i])))
													{
														subFound = MAB.A;
														break;
													}

													i += VD.A(53444);
												}
											}
											else
											{
												subFound = MAB.A; // any-file mode: only a folder holding one of the files counts
												j = VD.A(53448);

												while (j < (int)CAB.A(vc))
												{
													if (FF.A(GF.A(subFolder, "\\", vc[j])))
													{
														subFound = subFolder;
														break;
													}

													j += VD.A(53452);
												}
											}

											// subFound is still the folder only if the file test
											// above passed.
											if (subFound != null)
											{
												C = subFolder;
											}
										}

										catch
										{
										}
									}

									catch (Exception ex)
									{
										QE.G(ex, this, index, subFolder, subFound, i, j);
										throw;
									}
								}));
							}
							else
							{
								// Single-key mode: the folder comes from value B of uz itself and
								// goes through the same all-files or any-file test as in subkey
								// mode.
								folder = JG.A(NX.A(key, this.B));
								found = folder;
								MX.A(key);

								if (vb)
								{
									fileIndex = VD.A(53416);

									while (fileIndex < (int)CAB.A(vc))
									{
										if (!FF.A(GF.A(folder, "\\", vc[fileIndex])))
										{
											found = MAB.A;
											break;
										}

										fileIndex += VD.A(53420);
									}
								}
								else
								{
									found = MAB.A; // any-file mode: only a folder holding one of the files counts
									otherIndex = VD.A(53424);

									while (otherIndex < (int)CAB.A(vc))
									{
										if (FF.A(GF.A(folder, "\\", vc[otherIndex])))
										{
											found = folder;
											break;
										}

										otherIndex += VD.A(53428);
									}
								}

								if (found != null)
								{
									this.C = folder;
								}
							}
						}
					}

					catch
					{
					}
				}

				catch (Exception ex)
				{
					QE.E(ex, this, hive, null, key, subKeyNames, folder, found, fileIndex, otherIndex);
					throw;
				}
			}
		}

		/// <summary>
		/// Holds byte buffers that are filled one slot per call; vi is the shared Random used to
		/// fill them.
		/// </summary>
		private sealed class PB
		{
			public byte[][] vh;
			public Random vi;

			internal void A(int index)
			{
				try
				{
					// Each call creates a fresh array in its own slot, so calls with distinct
					// indexes never write to the same buffer.
					vh[index] = KAB.A(VD.A(53456));
					PX.A(vi, vh[index]);
				}

				catch (Exception ex)
				{
					QE.E(ex, this, index);
					throw;
				}
			}
		}
	}

	/// <summary>
	/// Event data carrying three flags and an error. A and Error have no setters here, so ee and eh
	/// are set only from outside these properties.
	/// </summary>
	internal class ZD : EventArgs
	{
		internal bool ee;
		internal bool ef;
		internal bool eg;
		internal Exception eh;

		/// <summary>
		/// ei and ej are static, so they are shared by every ZD instance.
		/// </summary>
		internal static bool ei;

		internal static bool ej;

		public string ek;
		public string el;
		public string em;

		static ZD()
		{
			ei = VD.A(55152) != 0;
			ej = VD.A(55156) != 0;
		}

		public bool A
		{
			get
			{
				return ee;
			}
		}

		public bool B
		{
			get
			{
				return ef;
			}

			set
			{
				ef = value;
			}
		}

		public bool C
		{
			get
			{
				return eg;
			}

			set
			{
				eg = value;
			}
		}

		public Exception Error
		{
			get
			{
				return eh;
			}
		}

		/// <summary>
		/// D and E read and write the static fields, so setting either one on any instance changes
		/// it for all instances.
		/// </summary>
		public bool D
		{
			get
			{
				return ei;
			}

			set
			{
				ei = value;
			}
		}

		public bool E
		{
			get
			{
				return ej;
			}

			set
			{
				ej = value;
			}
		}
	}

	/// <summary>
	/// Cache of UpdateCacheEntry items for the owner's current configuration; changes through A and
	/// Load take syncRoot.
	/// </summary>
	internal sealed class UpdateCache
	{
		private SyncManager owner;
		private object syncRoot;
		private List<UpdateCacheEntry> entries;
		private bool assigned;

		internal UpdateCache(SyncManager owner)
		{
			this.owner = owner;
			syncRoot = new Object();
			entries = new List<UpdateCacheEntry>();

			GN.A(this, VD.A(6052) != 0);
		}

		internal bool Assigned
		{
			get
			{
				try
				{
					return assigned;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}

			set
			{
				try
				{
					assigned = value;
				}

				catch (Exception ex)
				{
					QE.E(ex, this, value);
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the list itself, not a copy, so callers that change it do not take syncRoot.
		/// </summary>
		public List<UpdateCacheEntry> Items
		{
			get
			{
				try
				{
					return entries;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}
		}

		/// <summary>
		/// Re-matches every entry against owner.Items in parallel through UpdateEntry, and only
		/// when the count exceeds the VD.A threshold. No lock is held while the loop runs.
		/// </summary>
		internal bool MatchAll()
		{
			try
			{
				if (IK.A(entries) > VD.A(5840))
				{
					int from = VD.A(5844);
					int to = IK.A(Items);
					ParallelOptions options = RG.A();
					QG.A(options, IK.A(Items));

					ParallelLoopResult result = PG.A(from, to, options, new Action<int>(UpdateEntry));

					GN.A(this, VD.A(5848) != 0);
				}

				return VD.A(5852) != 0;
			}

			catch (Exception ex)
			{
				QE.A(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Removes entries whose folder key fails the RM.A test against owner.ConvertedText or
		/// whose file FF.A no longer finds.
		/// </summary>
		public bool Cleanup()
		{
			int index = 0;

			try
			{
				if (IK.A(entries) > VD.A(5856))
				{
					index = VD.A(5860);

					while (index < IK.A(entries))
					{
						// Both tests are made on each entry; failing either one removes it through
						// A(entry), which takes the lock for that single removal.
						if (!RM.A(KK.A(entries, index).B, owner.ConvertedText) || !FF.A(KK.A(entries, index).FilePath))
						{
							bool removed = this.A(KK.A(entries, index));
							// A removal shifts the later items down one slot, so the index is
							// moved back before the step forward; this keeps the item that moved
							// into this slot from being skipped.
							index -= VD.A(5864);
						}

						index += VD.A(5868);
					}
				}

				return VD.A(5872) != 0;
			}

			catch (Exception ex)
			{
				QE.E(ex, this, index);
				throw;
			}
		}

		/// <summary>
		/// Appends a new entry and matches it while holding syncRoot, either against every group in
		/// owner.Items or against the one definition given.
		/// </summary>
		public bool A(string filePath, long size, string checksum, string stamp, FileDescriptorInt definition, bool useOwnerGroups)
		{
			object lockObject = null;
			bool lockTaken = false;

			try
			{
				lockObject = syncRoot;
				lockTaken = VD.A(5876) != 0;

				try
				{
					CF.A(lockObject, ref lockTaken);

					// entries.Last() below refers to this new entry only because the lock is still
					// held, so no other add can append after it.
					IN.A(entries, new UpdateCacheEntry(filePath, size, checksum, stamp));

					// When HN.A holds for owner.ConvertedText, the entry is stored without being
					// matched.
					if (!HN.A(owner.ConvertedText))
					{
						if (useOwnerGroups)
						{
							entries.Last().Match(owner.Items, owner.ConvertedText);
						}
						else
						{
							entries.Last().Match(definition, owner.ConvertedText);
						}

						GN.A(this, VD.A(5880) != 0);
					}
				}

				finally
				{
					if (lockTaken)
					{
						AF.A(lockObject);
					}
				}

				return VD.A(5884) != 0;
			}

			catch (Exception ex)
			{
				QE.E(ex, this, filePath, size, checksum, stamp, definition, useOwnerGroups, lockObject, lockTaken);
				throw;
			}
		}

		/// <summary>
		/// Removes the entry under syncRoot; whether it was actually in the list does not change
		/// the result.
		/// </summary>
		public bool A(UpdateCacheEntry entry)
		{
			object lockObject = null;
			bool lockTaken = false;

			try
			{
				lockObject = syncRoot;
				lockTaken = VD.A(5888) != 0;

				try
				{
					CF.A(lockObject, ref lockTaken);

					bool removed = JK.A(entries, entry);
				}

				finally
				{
					if (lockTaken)
					{
						AF.A(lockObject);
					}
				}

				return VD.A(5892) != 0;
			}

			catch (Exception ex)
			{
				QE.F(ex, this, entry, lockObject, lockTaken);
				throw;
			}
		}


		/// <summary>
		/// When folder matches one of the definition's two archive paths and that ThreadStates slot
		/// exists, the state is updated in place and no cache entry is added.
		/// </summary>
		public bool RegisterSyncedFile(string filePath, string folder, long size, string checksum, string stamp, FileDescriptorInt definition)
		{
			try
			{
				if (EF.A(folder, definition.RecordingArchivePath))
				{
					// Size, Fingerprint and Md5 are copied onto the existing thread state, and the
					// method returns early.
					if (definition.ThreadStates[VD.A(5896)] != null)
					{
						definition.ThreadStates[VD.A(5900)].Size = size;
						definition.ThreadStates[VD.A(5904)].Fingerprint = checksum;
						definition.ThreadStates[VD.A(5908)].Md5 = stamp;

						return VD.A(5912) != 0;
					}
				}

				if (EF.A(folder, definition.RecordingNormalizedArchivePath))
				{
					if (definition.ThreadStates[VD.A(5916)] != null)
					{
						definition.ThreadStates[VD.A(5920)].Size = size;
						definition.ThreadStates[VD.A(5924)].Fingerprint = checksum;
						definition.ThreadStates[VD.A(5928)].Md5 = stamp;

						return VD.A(5932) != 0;
					}
				}

				// Otherwise the file is added through A; a flag from VD.A decides whether it is
				// matched against the owner's groups or against this definition.
				bool added = this.A(filePath, size, checksum, stamp, definition, VD.A(5936) != 0);

				return VD.A(5940) != 0;
			}

			catch (Exception ex)
			{
				QE.D(ex, this, filePath, folder, size, checksum, stamp, definition);
				throw;
			}
		}

		/// <summary>
		/// Writes every entry as FilePath|Size|Fingerprint|Md5|, one per line, replacing any
		/// earlier cache file; nothing is written when the list holds no more than the VD.A
		/// threshold.
		/// </summary>
		public bool Save()
		{
			StringBuilder builder = null;
			int index = 0;

			try
			{
				if (IK.A(entries) > VD.A(5944))
				{
					builder = KN.A();
					index = VD.A(5948);

					while (index < IK.A(entries))
					{
						// The parts array alternates field values with "|" separators, and the
						// last part ends the line with "\r\n"; MJ.A joins the parts into the line.
						object[] parts = ZZ.A(VD.A(5952));
						parts[VD.A(5956)] = KK.A(entries, index).FilePath;
						parts[VD.A(5960)] = "|";
						parts[VD.A(5964)] = KK.A(entries, index).Size;
						parts[VD.A(5968)] = "|";
						parts[VD.A(5972)] = KK.A(entries, index).Fingerprint;
						parts[VD.A(5976)] = "|";
						parts[VD.A(5980)] = KK.A(entries, index).Md5;
						parts[VD.A(5984)] = "|\r\n";

						StringBuilder appended = VJ.A(builder, MJ.A(parts));

						index += VD.A(5988);
					}

					// An existing file is deleted before the new text is written.
					if (FF.A(CacheFilePath(VD.A(5992), VD.A(5996), VD.A(6000), VD.A(6004))))
					{
						JH.A(CacheFilePath(VD.A(6008), VD.A(6012), VD.A(6016), VD.A(6020)));
					}

					// JN.A cuts a tail off the builder before the text is written through IH.A.
					IH.A(CacheFilePath(VD.A(6024), VD.A(6028), VD.A(6032), VD.A(6036)), JG.A(JN.A(builder, YJ.A(builder) - VD.A(6040), VD.A(6044))));
				}

				return VD.A(6048) != 0;
			}

			catch (Exception ex)
			{
				QE.B(ex, this, builder, index);
				throw;
			}
		}

		/// <summary>
		/// Reads the update cache of the selected server (AppDataPath\UpdateCache\<hash>.txt, written by Save)
		/// into the entries. Lines: FilePath|Size|Fingerprint|Md5|
		/// </summary>
		public bool Load()
		{
			string cacheFolder = owner.AppDataPath + "\\UpdateCache";
			if (!Directory.Exists(cacheFolder))
			{
				Directory.CreateDirectory(cacheFolder);
			}

			// Uses the same arguments as the first path lookup in Save, so both build the path
			// from the same config fields.
			string cacheFile = CacheFilePath(VD.A(5992), VD.A(5996), VD.A(6000), VD.A(6004));

			lock (syncRoot)
			{
				// The list is emptied first, so a missing file leaves an empty cache and the
				// method returns false.
				entries.Clear();

				if (!File.Exists(cacheFile))
				{
					return false;
				}

				foreach (string line in File.ReadAllLines(cacheFile))
				{
					string[] parts = line.Split('|');
					long size;

					// Lines with fewer than four fields or a Size that does not parse as a long
					// are skipped. Example: "a.pak|12|f|m|" gives path a.pak, size 12, fingerprint
					// f and Md5 m.
					if (parts.Length >= 4 && long.TryParse(parts[1], out size))
					{
						entries.Add(new UpdateCacheEntry(parts[0], size, parts[2], parts[3]));
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds AppDataPath\UpdateCache\&lt;md5&gt;.txt for the current configuration, so each
		/// configuration gets its own cache file.
		/// </summary>
		private string CacheFilePath(int separatorCount, int separatorSlot, int separator, int partIndex)
		{
			char[] separators = BAB.A(separatorCount);
			separators[separatorSlot] = (char)separator;

			// The hash input is one part of CurrentConfig.FileName, picked by partIndex after
			// splitting on the single separator character, joined with CurrentConfig.Id by SJ.A.
			return ZF.A(owner.AppDataPath, "\\UpdateCache\\", owner.ComputeStringMD5(SJ.A(NF.A(owner.CurrentConfig.FileName, separators)[partIndex], owner.CurrentConfig.Id)), ".txt");
		}

		public void atj()
		{
			try
			{
				FG.A(this);
			}

			catch (Exception ex)
			{
				QE.A(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Loop body for MatchAll; it matches one entry against every group in owner.Items.
		/// </summary>
		private void UpdateEntry(int index)
		{
			try
			{
				KK.A(entries, index).Match(owner.Items, owner.ConvertedText);
			}

			catch (Exception ex)
			{
				QE.E(ex, this, index);
				throw;
			}
		}
	}

	/// <summary>
	/// Event data pairing an HttpWebRequest with the exception raised for it; both are set only by
	/// the constructor.
	/// </summary>
	internal class BE : EventArgs
	{
		internal HttpWebRequest er;
		internal Exception es;

		internal BE(HttpWebRequest request, Exception error)
		{
			er = request;
			es = error;
		}

		public HttpWebRequest A
		{
			get
			{
				return er;
			}
		}

		public Exception Error
		{
			get
			{
				return es;
			}
		}
	}

	/// <summary>
	/// loadedAssemblies caches assemblies by requested name, and resourceMap maps names to embedded
	/// resource names; both are filled by A and read by ResolveAssembly.
	/// </summary>
	internal class WD
	{
		private static readonly Hashtable loadedAssemblies = ZY.A();
		private static readonly Hashtable resourceMap = ZY.A();

		/// <summary>
		/// Reads the embedded table, writes the resources marked with "~" to files, records the
		/// other pairs in resourceMap, and then registers ResolveAssembly.
		/// </summary>
		internal static void A()
		{
			string text = null;
			char[] chars = null;
			int charIndex = 0;
			string[] entries = null;
			int entryIndex = 0;
			Assembly assembly = null;
			string targetPath = null;
			string resourceName = null;
			Stream resourceStream = null;
			byte[] data = null;
			FileStream output = null;
			char[] separators = null;
			string[] resourceNames = null;
			int resourceIndex = 0;

			try
			{
				text = "ﾲﾚﾋﾍﾐﾹﾍﾞﾒﾚﾈﾐﾍﾔￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￌ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂￊﾙￆￎﾞￇￋ\uFFC8ￊￆﾝﾙￊￇￋﾞﾟﾛￔￇﾍﾐﾜﾧﾸﾥￊﾫﾅﾩ\uFFC9ﾌﾊﾮﾻﾺﾦﾑﾘￂￂﾟﾲﾚﾋﾍﾐﾹﾍﾞﾒﾚﾈﾐﾍﾔ\uFFD1ﾹﾐﾑﾋﾌￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￌ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂￊﾙￆￎﾞￇￋ\uFFC8ￊￆﾝﾙￊￇￋﾞﾟﾸﾹﾒﾥﾛﾐﾙﾑﾈﾲﾝﾵﾇￇﾐﾚﾯﾥﾕﾊﾉﾾￂￂ";
				chars = GZ.A(text);
				charIndex = VD.A(54072);

				while (charIndex < (int)GCB.A(chars))
				{
					// Each character is restored by bitwise complement, which is its own inverse;
					// the text can be read only after this loop.
					chars[charIndex] = (char)~chars[charIndex];
					charIndex += VD.A(54076);
				}

				text = FZ.A(chars);

				separators = BAB.A(VD.A(54080));
				separators[VD.A(54084)] = (char)VD.A(54088);
				// The decoded text is split on one separator character, and the pieces are read in
				// steps from entryIndex onward; nothing is processed when there are fewer pieces
				// than the VD.A minimum.
				entries = NF.A(text, separators);

				if (entries != null)
				{
					if ((int)CAB.A(entries) >= VD.A(54092))
					{
						entryIndex = VD.A(54096);

						while (entryIndex < (int)CAB.A(entries))
						{
							// A "~" in the companion piece marks an entry to write to disk; other
							// entries become resourceMap pairs.
							if (RM.A(entries[entryIndex + VD.A(54100)], "~"))
							{
								// The file path comes from the assembly returned by IG.A and the
								// entry's name; nothing is written if that file already exists,
								// and any failure is ignored so the remaining entries still run.
								try
								{
									assembly = IG.A();
									targetPath = UH.A(WG.A(HG.A(assembly)), entries[entryIndex]);

									if (!FF.A(targetPath))
									{
										resourceNames = EZ.A(assembly);
										resourceIndex = VD.A(54104);

										while (resourceIndex < (int)CAB.A(resourceNames))
										{
											resourceName = resourceNames[resourceIndex];

											if (AV.A(resourceName, entries[entryIndex + VD.A(54108)]))
											{
												resourceStream = DZ.A(assembly, resourceName);
												data = UD.A((long)VD.A(54112), resourceStream);
												output = LL.A(targetPath, (FileMode)VD.A(54116), (FileAccess)VD.A(54120));

												try
												{
													IL.A(output, data, VD.A(54124), (int)LAB.A(data));
												}

												finally
												{
													if (output != null)
													{
														GL.A(output);
													}
												}

												ZK.A(resourceStream);
											}

											resourceIndex += VD.A(54128);
										}
									}
								}

								catch
								{
								}
							}
							else
							{
								CZ.A(resourceMap, entries[entryIndex], entries[entryIndex + VD.A(54132)]);
							}

							entryIndex += VD.A(54136);
						}
					}
				}

				// ResolveAssembly is hooked only after resourceMap is filled, so it can find every
				// mapping when it is first called.
				AZ.A(BZ.A(), new ResolveEventHandler(ResolveAssembly));
			}

			catch (Exception ex)
			{
				object[] state = ZZ.A(VD.A(54140));
				state[VD.A(54144)] = text;
				state[VD.A(54148)] = chars;
				state[VD.A(54152)] = charIndex;
				state[VD.A(54156)] = entries;
				state[VD.A(54160)] = entryIndex;
				state[VD.A(54164)] = assembly;
				state[VD.A(54168)] = targetPath;
				state[VD.A(54172)] = resourceName;
				state[VD.A(54176)] = resourceStream;
				state[VD.A(54180)] = data;
				state[VD.A(54184)] = output;
				state[VD.A(54188)] = separators;
				state[VD.A(54192)] = resourceNames;
				state[VD.A(54196)] = resourceIndex;

				QE.A(ex, state);
				throw;
			}
		}

		/// <summary>
		/// Writes data to folderName\fileName+extension under the base folder from NG.A and returns
		/// that path; an existing file is kept as it is and not rewritten.
		/// </summary>
		private static string ExtractToFile(byte[] data, string folderName, string fileName, string extension)
		{
			string path = null;
			FileStream stream = null;

			try
			{
				folderName = UH.A(NG.A(), folderName);
				path = UH.A(folderName, JF.A(fileName, extension));

				if (!FF.A(path))
				{
					DirectoryInfo created = GI.A(folderName);

					stream = LL.A(path, (FileMode)VD.A(54200), (FileAccess)VD.A(54204));

					IL.A(stream, data, VD.A(54208), (int)LAB.A(data));
					ZK.A(stream);
				}

				return path;
			}

			catch (Exception ex)
			{
				// The stream is closed before the exception is reported, so a failed write does
				// not leave the file open.
				if (stream != null)
				{
					ZK.A(stream);
				}
				QE.G(ex, data, folderName, fileName, extension, path, stream);
				throw;
			}
		}

		/// <summary>
		/// Resolves a requested assembly from embedded resources and caches the result; BCB.A is
		/// returned when the name has no resourceMap entry or no matching resource.
		/// </summary>
		private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Assembly result = null;
			string requestedName = null;
			string resourceName = null;
			string key = null;
			Assembly assembly = null;
			string candidate = null;
			Stream assemblyStream = null;
			byte[] assemblyData = null;
			byte[] symbolData = null;
			string symbolCandidate = null;
			Stream symbolStream = null;
			bool loadFromFile = false;
			string tempFolder = null;
			string tempPath = null;
			Assembly resolved = null;
			Hashtable lockObject = null;
			IEnumerator keys = null;
			IDisposable disposable = null;
			string[] names = null;
			int nameIndex = 0;
			string[] symbolNames = null;
			int symbolIndex = 0;

			try
			{
				// The lock on loadedAssemblies is held for the whole lookup and released in the
				// finally below, so two threads cannot load the same name at once.
				KY.A(lockObject = loadedAssemblies);

				try
				{
					result = BCB.A;
					requestedName = PZ.A(args);
					resourceName = string.Empty;

					keys = NZ.A(OZ.A(resourceMap));

					try
					{
						while (KZ.A(keys))
						{
							key = CCB.A(MZ.A(keys));

							// The first key that RM.A matches decides the result: the cached
							// assembly if one exists, otherwise its resource name for loading.
							if (RM.A(key, requestedName))
							{
								result = DCB.A(LZ.A(loadedAssemblies, key));

								if ((object)result != null)
								{
									resolved = result;
									return resolved;
								}

								resourceName = ECB.A(LZ.A(resourceMap, key));
								break;
							}
						}
					}

					finally
					{
						disposable = FCB.A(keys);

						if (disposable != null)
						{
							GL.A(disposable);
						}
					}

					// An empty resource name means no mapping matched.
					if (SF.A(resourceName) == 0)
					{
						resolved = BCB.A;
						return resolved;
					}

					assembly = IG.A();
					names = EZ.A(assembly);
					nameIndex = VD.A(54212);

					while (nameIndex < (int)CAB.A(names))
					{
						candidate = names[nameIndex];

						if (AV.A(candidate, resourceName))
						{
							assemblyStream = DZ.A(assembly, candidate);
							assemblyData = UD.A((long)VD.A(54216), assemblyStream);
							ZK.A(assemblyStream);
							symbolData = ACB.A;

							try
							{
								// Symbols are looked up under the resource name with "#" appended;
								// if that lookup fails, loading continues without symbols.
								resourceName = JF.A(resourceName, "#");

								symbolNames = EZ.A(assembly);
								symbolIndex = VD.A(54220);

								while (symbolIndex < (int)CAB.A(symbolNames))
								{
									symbolCandidate = symbolNames[symbolIndex];

									if (AV.A(symbolCandidate, resourceName))
									{
										symbolStream = DZ.A(assembly, symbolCandidate);
										symbolData = UD.A((long)VD.A(54224), symbolStream);
										ZK.A(symbolStream);
									}

									symbolIndex += VD.A(54228);
								}
							}

							catch (Exception)
							{
							}

							loadFromFile = VD.A(54232) != 0;

							try
							{
								// Loading with symbols falls back to loading the bytes alone if it
								// throws.
								if (symbolData == null)
								{
									result = IZ.A(assemblyData);
								}
								else
								{
									try
									{
										result = JZ.A(assemblyData, symbolData);
									}

									catch (Exception)
									{
										result = IZ.A(assemblyData);
									}
								}
							}

							catch (FileLoadException)
							{
								// FileLoadException and BadImageFormatException switch to writing
								// the bytes to disk and loading from that path; other exceptions
								// go to the outer handler.
								loadFromFile = VD.A(54236) != 0;
							}

							catch (BadImageFormatException)
							{
								loadFromFile = VD.A(54240) != 0;
							}

							if (loadFromFile)
							{
								tempFolder = FolderName(requestedName);
								// resourceName, which now ends in "#", is passed as the folder
								// argument, and the trimmed requested name is passed as the file
								// name.
								tempPath = ExtractToFile(assemblyData, resourceName, tempFolder, ".dll");

								if (symbolData != null)
								{
									string symbolPath = ExtractToFile(symbolData, resourceName, tempFolder, ".pdb");
								}

								result = HZ.A(tempPath);
							}

							// Every result reached here is cached under the requested name, so
							// later requests return it from the first loop.
							CZ.A(loadedAssemblies, requestedName, result);

							resolved = result;
							return resolved;
						}

						nameIndex += VD.A(54244);
					}

					resolved = BCB.A;
				}

				finally
				{
					AF.A(lockObject);
				}

				return resolved;
			}

			catch (Exception ex)
			{
				object[] state = ZZ.A(VD.A(54248));
				state[VD.A(54252)] = sender;
				state[VD.A(54256)] = args;
				state[VD.A(54260)] = result;
				state[VD.A(54264)] = requestedName;
				state[VD.A(54268)] = resourceName;
				state[VD.A(54272)] = key;
				state[VD.A(54276)] = assembly;
				state[VD.A(54280)] = candidate;
				state[VD.A(54284)] = assemblyStream;
				state[VD.A(54288)] = assemblyData;
				state[VD.A(54292)] = symbolData;
				state[VD.A(54296)] = symbolCandidate;
				state[VD.A(54300)] = symbolStream;
				state[VD.A(54304)] = loadFromFile;
				state[VD.A(54308)] = tempFolder;
				state[VD.A(54312)] = tempPath;
				state[VD.A(54316)] = resolved;
				state[VD.A(54320)] = lockObject;
				state[VD.A(54324)] = keys;
				state[VD.A(54328)] = disposable;
				state[VD.A(54332)] = names;
				state[VD.A(54336)] = nameIndex;
				state[VD.A(54340)] = symbolNames;
				state[VD.A(54344)] = symbolIndex;

				QE.A(ex, state);
				throw;
			}
		}

		/// <summary>
		/// Searches name for one character; when the index reaches the VD.A threshold the name is
		/// cut by CH.A, otherwise it is returned unchanged.
		/// </summary>
		private static string FolderName(string name)
		{
			int index = 0;

			try
			{
				index = EY.A(name, (char)VD.A(54348));

				if (index >= VD.A(54352))
				{
					name = CH.A(name, VD.A(54356), index);
				}

				return name;
			}

			catch (Exception ex)
			{
				QE.E(ex, name, index);
				throw;
			}
		}
	}

	/// <summary>
	/// One cached file record; folderKey is compared against folders when the entry is matched, and
	/// matchedDefinition keeps the last definition matched.
	/// </summary>
	internal sealed class UpdateCacheEntry
	{
		private string filePath;
		private string checksum;
		private string stamp;
		private string folderKey;
		private long size;

		private bool matched;

		private FileDescriptorInt matchedDefinition;

		internal UpdateCacheEntry(string filePath, long size, string checksum, string stamp)
		{
			this.size = size;
			this.filePath = filePath;
			// folderKey is derived once from the path by YE.A and is never updated, since filePath
			// has no setter.
			folderKey = YE.A(this.filePath, ZE.A());
			this.checksum = checksum;
			this.stamp = stamp;
			matched = VD.A(6092) != 0;
			matchedDefinition = TAB.A;
		}

		public string FilePath
		{
			get
			{
				try
				{
					return filePath;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}
		}

		public string B
		{
			get
			{
				try
				{
					return folderKey;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}
		}

		public long Size
		{
			get
			{
				try
				{
					return size;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}

			set
			{
				try
				{
					size = value;
				}

				catch (Exception ex)
				{
					QE.E(ex, this, value);
					throw;
				}
			}
		}

		public string Md5
		{
			get
			{
				try
				{
					return stamp;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}

			set
			{
				try
				{
					// A value whose SF.A length differs from the VD.A figure is ignored silently
					// and the old stamp stays; the Fingerprint setter follows the same rule.
					if (SF.A(value) == VD.A(6056))
					{
						stamp = value;
					}
				}

				catch (Exception ex)
				{
					QE.E(ex, this, value);
					throw;
				}
			}
		}

		public string Fingerprint
		{
			get
			{
				try
				{
					return checksum;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}

			set
			{
				try
				{
					if (SF.A(value) == VD.A(6060))
					{
						checksum = value;
					}
				}

				catch (Exception ex)
				{
					QE.E(ex, this, value);
					throw;
				}
			}
		}

		public bool Matched
		{
			get
			{
				try
				{
					return matched;
				}

				catch (Exception ex)
				{
					QE.A(ex, this);
					throw;
				}
			}

			private set
			{
				try
				{
					matched = value;
				}

				catch (Exception ex)
				{
					QE.E(ex, this, value);
					throw;
				}
			}
		}

		/// <summary>
		/// Has an effect only when RM.A(folderKey, folder) holds; each of the two archive paths
		/// that matches calls SetState and sets Matched. If both match, the second match is the one
		/// held in matchedDefinition.
		/// </summary>
		public bool Match(FileDescriptorInt definition, string folder)
		{
			try
			{
				if (RM.A(folderKey, folder))
				{
					if (EF.A(definition.RecordingArchivePath, folderKey))
					{
						matchedDefinition = definition;

						definition.SetState(this, VD.A(6064) != 0);

						Matched = VD.A(6068) != 0;
					}

					if (EF.A(definition.RecordingNormalizedArchivePath, folderKey))
					{
						matchedDefinition = definition;

						definition.SetState(this, VD.A(6072) != 0);

						Matched = VD.A(6076) != 0;
					}
				}

				return VD.A(6080) != 0;
			}

			catch (Exception ex)
			{
				QE.B(ex, this, definition, folder);
				throw;
			}
		}

		/// <summary>
		/// Same test as the single-definition overload, run over every file of every group with
		/// nested parallel loops.
		/// </summary>
		public bool Match(List<Addon> groups, string folder)
		{
			try
			{
				if (RM.A(folderKey, folder))
				{
					int from = VD.A(6084);
					int to = UJ.A(groups);
					ParallelOptions options = RG.A();
					QG.A(options, UJ.A(groups));

					// Inner iterations run on several threads and write matchedDefinition and
					// Matched without a lock.
					ParallelLoopResult result = PG.A(from, to, options, new Action<int>(delegate(int groupIndex)
					{
						try
						{
							int first = VD.A(53460);
							int count = LF.A(FK.A(groups, groupIndex).Files);
							ParallelOptions innerOptions = RG.A();
							QG.A(innerOptions, LF.A(FK.A(groups, groupIndex).Files));

							ParallelLoopResult innerResult = PG.A(first, count, innerOptions, new Action<int>(delegate(int index)
							{
								try
								{
									if (EF.A(OF.A(FK.A(groups, groupIndex).Files, index).RecordingArchivePath, folderKey))
									{
										matchedDefinition = OF.A(FK.A(groups, groupIndex).Files, index);

										OF.A(FK.A(groups, groupIndex).Files, index).SetState(this, VD.A(53464) != 0);

										Matched = VD.A(53468) != 0;
									}

									if (EF.A(OF.A(FK.A(groups, groupIndex).Files, index).RecordingNormalizedArchivePath, folderKey))
									{
										matchedDefinition = OF.A(FK.A(groups, groupIndex).Files, index);

										OF.A(FK.A(groups, groupIndex).Files, index).SetState(this, VD.A(53472) != 0);

										Matched = VD.A(53476) != 0;
									}
								}

								catch (Exception ex)
								{
									QE.E(ex, this, index);
									throw;
								}
							}));
						}

						catch (Exception ex)
						{
							QE.B(ex, this, groupIndex, null);
							throw;
						}
					}));
				}

				return VD.A(6088) != 0;
			}

			catch (Exception ex)
			{
				QE.F(ex, this, groups, folder, null);
				throw;
			}
		}

		public void A()
		{
			try
			{
				FG.A(this);
			}

			catch (Exception ex)
			{
				QE.A(ex, this);
				throw;
			}
		}
	}
}
