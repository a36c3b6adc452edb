/*
 * Places individual files on disk by local copy, direct download, delta patch or archive download,
 * and provides the MD5, path-cleanup and disk-speed helpers those routes use. The
 * FileDescriptorInt copy and download routes check the result against a stored MD5, though the
 * archive check is skipped when SecondHash is null. On a mismatch they retry themselves
 * recursively and count DownloadFailures. The fourth failure either switches to a heavier route or
 * shows Texts[54] and ends the process. Progress goes into the shared ProcessedBytes counter
 * through Interlocked calls, and RunningCopies, RunningDownloads, RunningJobs and startedFiles
 * track work in flight. Asynchronous downloads continue in HandlerDownloadCompleted, which hands a
 * good archive to ExtractArchive.
 */
namespace A
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Net;
	using System.Security.Cryptography;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	internal sealed partial class SyncManager
	{
		public string XmlURL_FolderName { get; }
		public string SyncPath { get; set; }

#region Miscellaneous Methods

		/// <summary>
		/// Rewrites text through pair tables. With RestoreInvalidChars false, each even entry of
		/// urlEscapes is replaced by the entry after it. With true, each odd entry of
		/// urlEscapesPercentLast is replaced by the entry before it. Pairs apply in table order, so
		/// a later pair sees the output of earlier ones, and both tables need an even length or
		/// Index + 1 runs past the end.
		/// </summary>
		public string RestoreSanitizedText(string PathToText, bool RestoreInvalidChars)
		{
			int Index1 = default, Index2 = default;
			try
			{
				if (RestoreInvalidChars == false)
				{
					Index1 = 0; while (Index1 < urlEscapes.Length)
					{
						PathToText = PathToText.Replace(urlEscapes[Index1], urlEscapes[Index1 + 1]); Index1 += 2;
					}
					return PathToText;
				}
				else
				{
					Index2 = 0; while (Index2 < urlEscapesPercentLast.Length)
					{
						PathToText = PathToText.Replace(urlEscapesPercentLast[Index2 + 1], urlEscapesPercentLast[Index2]); Index2 += 2;
					}
					return PathToText;
				}
			}
			catch (Exception ex) { QE.A(ex, this, PathToText, RestoreInvalidChars, Index1, Index2); throw; }
		}

		// Computes MD5 from string
		public string ComputeStringMD5(string StringToHash)
		{
			byte[] Buffer = null;
			byte[] Hash = null;
			try
			{
				// The UTF-8 bytes are hashed, and the 16-byte digest becomes 32 lowercase hex
				// digits: BitConverter gives "0A-FF", removing dashes gives "0AFF", lowering gives
				// "0aff". A null input throws, is reported and is rethrown.
				Buffer = Encoding.UTF8.GetBytes(StringToHash);
				Hash = MD5.Create().ComputeHash(Buffer);
				return BitConverter.ToString(Hash).Replace("-", string.Empty).ToLower(CultureInfo.InvariantCulture);
			}
			catch (Exception ex) { QE.A(ex, this, StringToHash, Buffer, Hash); throw; }
		}

		// Computes MD5 from binary
		public string ComputeBinaryMD5(string FilePath)
		{
			FileStream FStream = null;
			byte[] Hash = null;
			try
			{
				// The file is hashed as a stream rather than read whole, and the stream is closed
				// both on success and in the catch before rethrowing. The output format matches
				// ComputeStringMD5, so it compares directly with stored hashes such as File.Hash.
				FStream = System.IO.File.OpenRead(FilePath);
				Hash = MD5.Create().ComputeHash(FStream);
				FStream.Close();
				return BitConverter.ToString(Hash).Replace("-", string.Empty).ToLower(CultureInfo.InvariantCulture);
			}
			catch (Exception ex) { if (FStream != null) { FStream.Close(); } QE.A(ex, this, FilePath, FStream, Hash); throw; }
		}

		public string SanitizePath(string PathToSanitize)
		{
			try
			{
				// Removes the eight characters \ / : * ? < > | and turns a double quote into a
				// single quote, so a:b?"c becomes ab'c. A null input throws and is reported.
				return PathToSanitize.Replace("\\", string.Empty).Replace("/", string.Empty).Replace(":", string.Empty).Replace("*", string.Empty).Replace("?", string.Empty).Replace('"', '\'').Replace("<", string.Empty).Replace(">", string.Empty).Replace("|", string.Empty);
			}
			catch (Exception ex) { QE.A(ex, this, PathToSanitize); throw; }
		}

		public string[] SanitizeInvalidCharachtersInPath(string[] PathParts)
		{
			int Index = default;
			try
			{
				// Cleans the array in place and returns the same instance, so the caller's array
				// changes too. SanitizePath strips path separators, so each element must be a
				// single segment rather than a whole path.
				Index = 0; while (Index < PathParts.Length)
				{
					PathParts[Index] = SanitizePath(PathParts[Index]);
					Index += 1;
				}
				return PathParts;
			}
			catch (Exception ex) { QE.A(ex, this, PathParts, Index); throw; }
		}

		private static string StripQuotes(string Value)
		{
			// Quotes are removed so a value can be wrapped in double quotes on the delta tool's
			// command line without ending the argument early; null is returned as null.
			return Value == null ? Value : Value.Replace("\"", string.Empty);
		}
#endregion

#region Copy Local Files

		/// <summary>
		/// Copies File.CopySource to the external target, checks its MD5 and registers it in
		/// UpdateCache on a match. RunningCopies is decremented only on success or when the file is
		/// handed to DownloadFile; a retry keeps it counted.
		/// </summary>
		private void CopyLocalFile(FileDescriptorInt File)
		{
			byte[] Buffer = null;
			FileStream SourceStream = null, TargetStream = null;
			int BytesRead = default;
			FileInfo FileInformation = null;
			try
			{
				if (Directory.Exists(Path.GetDirectoryName(File.GetExternalAbsolutePath())) == false)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(File.GetExternalAbsolutePath()));
				}

				// Files under 1 MiB (1048576 bytes) are copied in one call, and their whole
				// ExpectedSize is added to progress at once. Larger files are streamed in 64 KiB
				// chunks so ProcessedBytes advances during the copy; a 3 MiB file adds 48 steps of
				// 65536.
				if (File.ExpectedSize < 1048576)
				{
					System.IO.File.Copy(File.CopySource.AbsolutePath, File.GetExternalAbsolutePath(), true);
					Interlocked.Add(ref ProcessedBytes, File.ExpectedSize);
				}
				else
				{
					if (System.IO.File.Exists(File.GetExternalAbsolutePath()))
					{
						System.IO.File.Delete(File.GetExternalAbsolutePath());
					}
					Buffer = new byte[65536];
					using (SourceStream = new FileStream(File.CopySource.AbsolutePath, FileMode.Open, FileAccess.Read))
					{
						using (TargetStream = new FileStream(File.GetExternalAbsolutePath(), FileMode.Create, FileAccess.Write))
						{
							// Presizing reserves the target's space before the first write. The
							// chunk loop then overwrites it fully, so the final length equals the
							// bytes read.
							TargetStream.SetLength(SourceStream.Length);
							while ((BytesRead = SourceStream.Read(Buffer, 0, Buffer.Length)) > 0)
							{
								Interlocked.Add(ref ProcessedBytes, BytesRead);
								TargetStream.Write(Buffer, 0, BytesRead);
							}
						}
					}
				}

				if (ComputeBinaryMD5(File.GetExternalAbsolutePath()) == File.Hash)
				{
					FileInformation = new FileInfo(File.GetExternalAbsolutePath());
					// The state key is the MD5 of the creation and last-write times as strings, so
					// a later change to either time yields a different value. ToString here
					// follows the current culture.
					UpdateCache.RegisterSyncedFile(File.GetExternalAbsolutePath(), File.GetOutgoingPath(), FileInformation.Length, ComputeStringMD5(FileInformation.CreationTime.ToString() + FileInformation.LastWriteTime.ToString()), File.Hash, File);
					Interlocked.Increment(ref startedFiles);
					Interlocked.Decrement(ref RunningCopies);
					return;
				}
				// A copy that does not match is taken back from the progress and tried again; after the fourth the file is downloaded
				Interlocked.Add(ref ProcessedBytes, File.ExpectedSize < 1048576 ? -File.ExpectedSize : -new FileInfo(File.GetExternalAbsolutePath()).Length);
				File.DownloadFailures += 1;
				// The amount withdrawn above equals what was added: ExpectedSize for a one-call
				// copy, or the target's length for a streamed copy, which equals the bytes read.
				// On the switch to downloading, the failure count is reset, and the file moves
				// from RunningCopies to RunningDownloads.
				if (File.DownloadFailures > 3)
				{
					File.DownloadFailures = 0;
					Interlocked.Decrement(ref RunningCopies);
					Interlocked.Increment(ref RunningDownloads);
					Interlocked.Increment(ref startedFiles);
					DownloadFile(File, null, false, false);
					return;
				}
				// Retries recursively with the same descriptor; the failure count caps this at
				// four copy attempts.
				CopyLocalFile(File);
			}
			catch (Exception ex) { QE.A(ex, this, File, Buffer, SourceStream, TargetStream, BytesRead, FileInformation); throw; }
		}
#endregion

#region Check If Valid File

		/// <summary>
		/// Synchronously downloads File.Url to File.AbsolutePath and returns true only when a
		/// non-empty file exists afterwards. No hash is checked. Errors in the inner try are
		/// swallowed and yield false, so only failures while setting up the WebClient reach the
		/// outer catch.
		/// </summary>
		public bool DownloadFile(FileDescriptor File)
		{
			WebClient NewClient = null;
			FileInfo FileInformation = null;
			bool ReturnValue = default;
			try
			{
				NewClient = new WebClient();
				NewClient.Headers.Add("User-Agent", string.Format("JustSyncArmA Version: {0}", AssemblyVersionText));
				NewClient.Headers.Add("Accept", "*/*");
				NewClient.Proxy = WebRequest.DefaultWebProxy;

				try
				{
					// When the RelativePath directory already exists, an old file at AbsolutePath
					// is deleted first; when the directory is newly created, no delete is tried.
					if (Directory.Exists(File.RelativePath) == false)
					{
						Directory.CreateDirectory(File.RelativePath);
					}
					else if (System.IO.File.Exists(File.AbsolutePath))
					{
						System.IO.File.Delete(File.AbsolutePath);
					}
					NewClient.DownloadFile(new Uri(File.Url), File.AbsolutePath);
					if (System.IO.File.Exists(File.AbsolutePath))
					{
						FileInformation = new FileInfo(File.AbsolutePath);
						if (FileInformation.Length > 0)
						{
							ReturnValue = true;
							return ReturnValue;
						}
					}
				}
				catch
				{
					NewClient.Dispose();
				}
				finally
				{
					NewClient.Dispose();
				}
				return false;
			}
			catch (Exception ex) { QE.A(ex, this, File, NewClient, FileInformation, ReturnValue); throw; }
		}
#endregion

#region Download Files
		/// <summary>
		/// Chooses one of three routes from size and flags: a direct synchronous download, a delta
		/// patch built by the external update tool, or an asynchronous download that finishes in
		/// HandlerDownloadCompleted. The asynchronous download fetches the archive, or the Node
		/// package when IsTestingSpeed is set. Only the asynchronous route returns before the file
		/// is done.
		/// </summary>
		public void DownloadFile(FileDescriptorInt File, PluginPackage Node, bool IsTestingSpeed, bool IsDeltaDownload)
		{
			WebClient NewClient = default;
			long RequiredMemory = default;
			string FilePath = default;
			bool ReDownload = default;
			ProcessStartInfo ExtractionProcessInfo = default;
			Process ExtractionProcess = default;
			FileInfo FileInformation = default;
			Exception ex = default;
			try
			{
				try
				{
					if (IsTestingSpeed == false)
					{
						if (Directory.Exists(Path.GetDirectoryName(File.GetExternalAbsolutePath())) == false)
						{
							Directory.CreateDirectory(Path.GetDirectoryName(File.GetExternalAbsolutePath()));
						}
					}

					NewClient = new WebClient();
					NewClient.Headers.Add("User-Agent", string.Format("JustSyncArmA Version: {0}", AssemblyVersionText));
					NewClient.Headers.Add("Accept", "*/*");
					NewClient.Proxy = WebRequest.DefaultWebProxy;

					if (IsTestingSpeed == false)
					{
						// && binds tighter than ||, so this route takes any file under 1 MiB plus
						// delta files under 5 MiB (5242880 bytes); a 3 MiB file comes here only
						// when IsDeltaDownload is true. Speed tests never do.
						if (File.ExpectedSize < 1048576 || IsDeltaDownload && File.ExpectedSize < 5242880)
						{
							if (System.IO.File.Exists(File.GetExternalAbsolutePath()))
							{
								System.IO.File.Delete(File.GetExternalAbsolutePath());
							}
							NewClient.DownloadFile(new Uri(File.Url), File.GetExternalAbsolutePath());
							NewClient.Dispose();
							// RunningDownloads drops only on a hash match. A mismatch retries with
							// the same flags, and the fourth failure shows Texts[54] with the URL
							// and exits the process.
							if (ComputeBinaryMD5(File.GetExternalAbsolutePath()) == File.Hash)
							{
								Interlocked.Decrement(ref RunningDownloads);
								return;
							}

							File.DownloadFailures += 1;
							if (File.DownloadFailures > 3)
							{
								Interlocked.Add(ref RunningDownloads, 1);
								ShowMessage(string.Format(Texts[54], File.Url), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
								Environment.Exit(0);
								return;
							}
							DownloadFile(File, Node, IsTestingSpeed, IsDeltaDownload);
							return;
						}
					}

					if (IsDeltaDownload)
					{
						// Memory needed is the size in whole MiB plus 256, capped at 2048: a 300
						// MiB file needs 556, and a 3072 MiB file gives 3328, which is cut to
						// 2048. The loop polls AvailableMemoryCounter once a second until it
						// reaches that value, with no timeout.
						RequiredMemory = File.ExpectedSize / 1048576 + 256;
						if (RequiredMemory >= 2048)
						{
							RequiredMemory = 2048;
						}

						while (AvailableMemoryCounter.NextValue() < RequiredMemory)
						{
							Thread.Sleep(1000);
						}

						FilePath = File.GetExternalAbsolutePath();
						ReDownload = false;

						// The URL goes to the tool, so the WebClient is disposed unused.
						// DownloadedBytes is zeroed so HandlerOutputDataReceived counts progress
						// from this attempt's start.
						File.DownloadedBytes = 0;
						NewClient.Dispose();

						ExtractionProcessInfo = new ProcessStartInfo();
						ExtractionProcessInfo.FileName = "\"" + AppDataPath + "\\JustSyncArmA Delta Update Tool.exe\"";
						// Each value is stripped of quotes and then wrapped in double quotes ({0}
						// is '"'), so paths with spaces stay one argument. The signature is read
						// from NameDirectory\FileName.dus.
						ExtractionProcessInfo.Arguments = string.Format(" -DownloadFile -PathToOldFile={0}{1}{0} -URLToNewFile={0}{2}{0} -PathToSignature={0}{3}\\{4}.dus{0}", '"', StripQuotes(FilePath), StripQuotes(File.Url), StripQuotes(File.NameDirectory), StripQuotes(File.FileName));
						ExtractionProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;
						ExtractionProcessInfo.CreateNoWindow = true;
						ExtractionProcessInfo.UseShellExecute = false;
						ExtractionProcessInfo.RedirectStandardOutput = true;
						ExtractionProcessInfo.RedirectStandardError = false;
						ExtractionProcessInfo.RedirectStandardInput = false;
						ExtractionProcessInfo.WorkingDirectory = AppDataPath;

						ExtractionProcess = Process.Start(ExtractionProcessInfo);
						// The output handler is attached before BeginOutputReadLine starts
						// reading, so no line is missed. WaitForExit blocks this thread until the
						// tool ends, and success is judged only by the MD5 check that follows.
						ExtractionProcess.OutputDataReceived += (sender, args) => HandlerOutputDataReceived(sender, args, File);
						ExtractionProcess.BeginOutputReadLine();
						ExtractionProcess.WaitForExit();
						ExtractionProcess.Dispose();

						if (ComputeBinaryMD5(FilePath) == File.Hash)
						{
							if (System.IO.File.Exists(File.CompressedOSPath + ".dus"))
							{
								System.IO.File.Delete(File.CompressedOSPath + ".dus");
							}
							FileInformation = new FileInfo(FilePath);
							UpdateCache.RegisterSyncedFile(FilePath, File.GetOutgoingPath(), FileInformation.Length, ComputeStringMD5(FileInformation.CreationTime.ToString() + FileInformation.LastWriteTime.ToString()), File.Hash, File);
							// The added amount is the remainder of the first part size over 1 MiB;
							// a part of 3145828 bytes adds 100.
							Interlocked.Add(ref ProcessedBytes, File.PartSizes[0] % 1048576);
							Interlocked.Decrement(ref RunningDownloads);
						}
						else
						{
							ReDownload = true;
						}

						if (ReDownload)
						{
							// The fourth failed patch resets the count, deletes the local file and
							// falls back to a full, non-delta download; earlier failures retry the
							// delta route.
							File.DownloadFailures += 1;
							if (File.DownloadFailures > 3)
							{
								File.DownloadFailures = 0;
								System.IO.File.Delete(FilePath);

								DownloadFile(File, Node, false, false);
							}
							else
							{
								DownloadFile(File, Node, false, true);
							}
						}
					}
					else
					{
						// The completion handler disposes the client before
						// HandlerDownloadCompleted extracts or retries. DownloadedBytes is reset
						// before each start so HandlerProgressChanged measures growth from this
						// attempt.
						NewClient.DownloadProgressChanged += (sender, args) => HandlerProgressChanged(args, File, Node, IsTestingSpeed);
						NewClient.DownloadFileCompleted += (sender, args) => { NewClient.Dispose(); HandlerDownloadCompleted(args, File, Node, IsTestingSpeed); };

						if (IsTestingSpeed)
						{
							Node.DownloadedBytes = 0;
							NewClient.DownloadFileAsync(new Uri(Node.Url), Node.AbsolutePath);
						}
						else
						{
							File.DownloadedBytes = 0;
							if (Directory.Exists(Path.GetDirectoryName(File.CompressedOSPath)) == false)
							{
								DirectoryInfo Dir = Directory.CreateDirectory(Path.GetDirectoryName(File.CompressedOSPath));
							}
							// Only the archive's folder is prepared here; the target file itself
							// is written later by ExtractArchive.
							NewClient.DownloadFileAsync(new Uri(File.ArchiveUrl), File.CompressedOSPath);
						}
					}
				}
				catch (Exception ex2)
				{
					// The exception is kept in ex so the outer catch records it with ex3. The
					// message box names the URL the failing route used. Failures of an
					// asynchronous download after it starts do not land here; they reach
					// HandlerDownloadCompleted through e.Error.
					ex = ex2;
					if (IsTestingSpeed)
					{
						MessageBox.Show(ex.Message + "\n" + Node.Url);
					}
					else if (File.ExpectedSize < 1048576 || IsDeltaDownload && File.ExpectedSize < 5242880)
					{
						MessageBox.Show(ex.Message + "\n" + File.Url);
					}
					else if (IsDeltaDownload && File.ExpectedSize > 5242880)
					{
						MessageBox.Show(ex.Message + "\n" + File.PatchUrl);
					}
					else
					{
						MessageBox.Show(ex.Message + "\n" + File.ArchiveUrl);
					}
					throw;
				}
			}
			catch (Exception ex3) { QE.A(ex3, this, File, Node, IsTestingSpeed, IsDeltaDownload, NewClient, RequiredMemory, FilePath, ReDownload, ExtractionProcessInfo, ExtractionProcess, FileInformation, ex); throw; }
		}


		/// <summary>
		/// Reads the delta tool's progress lines. A line counts when it contains " Bytes" and no "
		/// 0 ". The text before the first " of " is split on ": " and its second piece is parsed,
		/// so "Progress: 5000 of 9000 Bytes" gives 5000. The growth over DownloadedBytes, here 5000
		/// − 2000 = 3000, goes into ProcessedBytes. A line of another shape makes the split or
		/// int.Parse throw.
		/// </summary>
		private void HandlerOutputDataReceived(object sender, DataReceivedEventArgs e, FileDescriptorInt File)
		{
			int NewValue = default;
			try
			{
				if (e.Data != null)
				{
					if (e.Data.Contains(" Bytes") == true)
					{
						if (e.Data.Contains(" 0 ") == false)
						{
							NewValue = int.Parse(e.Data.Split(new string[] { " of " }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { ": " }, StringSplitOptions.RemoveEmptyEntries)[1]);
							Interlocked.Add(ref ProcessedBytes, NewValue - File.DownloadedBytes);
							File.DownloadedBytes = NewValue;
						}
					}
				}
			}
			catch (Exception ex) { QE.A(ex, this, sender, e, File, NewValue); throw; }
		}

		/// <summary>
		/// Only growth is counted: with DownloadedBytes at 1000 and BytesReceived at 4000, 3000 is
		/// added. A smaller BytesReceived adds nothing but still becomes the new baseline. Speed
		/// tests track Node.DownloadedBytes, other downloads File.DownloadedBytes.
		/// </summary>
		private void HandlerProgressChanged(DownloadProgressChangedEventArgs e, FileDescriptorInt File, PluginPackage Node, bool IsTestingSpeed)
		{
			long NewValue = default, NewValueTestSpeed = default;
			try
			{
				if (IsTestingSpeed)
				{
					NewValueTestSpeed = e.BytesReceived;
					if (NewValueTestSpeed > Node.DownloadedBytes)
					{
						Interlocked.Add(ref ProcessedBytes, NewValueTestSpeed - Node.DownloadedBytes);
					}
					Node.DownloadedBytes = NewValueTestSpeed;
					return;
				}

				NewValue = e.BytesReceived;
				if (NewValue > File.DownloadedBytes)
				{
					Interlocked.Add(ref ProcessedBytes, NewValue - File.DownloadedBytes);
				}
				File.DownloadedBytes = NewValue;
			}
			catch (Exception ex) { QE.A(ex, this, e, File, Node, IsTestingSpeed, NewValueTestSpeed, NewValue); throw; }
		}

		/// <summary>
		/// Runs when an asynchronous download ends. A good result moves one unit from
		/// RunningDownloads to RunningJobs, resets the failure count and passes the archive to
		/// ExtractArchive. A bad one retries through DownloadFile, and the fourth failure shows
		/// Texts[54] and exits.
		/// </summary>
		private void HandlerDownloadCompleted(System.ComponentModel.AsyncCompletedEventArgs e, FileDescriptorInt File, PluginPackage Node, bool IsTestingSpeed)
		{
			try
			{
				if (IsTestingSpeed)
				{
					// A download that ended with an error counts as one whose hash does not match
					if (e.Error == null && ComputeBinaryMD5(Node.AbsolutePath) == Node.Md5)
					{
						Interlocked.Decrement(ref RunningDownloads);
						Interlocked.Increment(ref RunningJobs);
						Node.DownloadFailures = 0;
						// The TS folder under TempPath is deleted and recreated so each speed-test
						// extraction into TS\1 starts empty.
						if (Directory.Exists(TempPath + "JustSyncArmA\\TS"))
						{
							Directory.Delete(TempPath + "JustSyncArmA\\TS", true);
						}
						Directory.CreateDirectory(TempPath + "JustSyncArmA\\TS");
						ExtractArchive(Node.AbsolutePath, TempPath + "JustSyncArmA\\TS\\1", File, false, false);
						return;
					}

					Node.DownloadFailures += 1;
					if (Node.DownloadFailures > 3)
					{
						Interlocked.Add(ref RunningDownloads, 1);
						ShowMessage(string.Format(Texts[54], Node.Url), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
						Environment.Exit(0);
						return;
					}
					DownloadFile(File, Node, IsTestingSpeed, false);
					return;
				}

				// A null SecondHash accepts the archive unchecked. Any old target file is deleted
				// before extraction writes the new one.
				if (e.Error == null && (File.SecondHash == null || ComputeBinaryMD5(File.CompressedOSPath) == File.SecondHash))
				{
					Interlocked.Decrement(ref RunningDownloads);
					Interlocked.Increment(ref RunningJobs);
					File.DownloadFailures = 0;
					if (System.IO.File.Exists(File.GetExternalAbsolutePath()))
					{
						System.IO.File.Delete(File.GetExternalAbsolutePath());
					}
					ExtractArchive(File.CompressedOSPath, File.GetExternalAbsolutePath(), File, false, false);
					return;
				}

				File.DownloadFailures += 1;
				if (File.DownloadFailures > 3)
				{
					Interlocked.Add(ref RunningDownloads, 1);
					ShowMessage(string.Format(Texts[54], File.ArchiveUrl), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
					Environment.Exit(0);
					return;
				}
				DownloadFile(File, Node, IsTestingSpeed, false);
			}
			catch (Exception ex) { QE.A(ex, this, File, Node, IsTestingSpeed); throw; }
		}
#endregion

#region Speed Test
		/// <summary>
		/// Returns true only if all 100 MiB are written within 10 seconds, about 10 MB/s. It sets
		/// RealSpeed false on a pass and true on a timeout. Any exception is swallowed, returns
		/// false and leaves RealSpeed unchanged.
		/// </summary>
		private bool TestWriteSpeed(string SpeedTestDirectory)
		{
			string SpeedTestPath = default;
			bool SpeedTestResult = default;
			Random Randomizer = default;
			int Counter = default;
			Stopwatch Speed = default;
			FileStream FStream = default;
			byte[][] Buffer = default;
			try
			{
				try
				{
					SpeedTestPath = SpeedTestDirectory + "\\JustSyncArmASpeedTest.temp";
					SpeedTestResult = true;
					Randomizer = new Random();
					Speed = new Stopwatch();

					if (System.IO.File.Exists(SpeedTestPath))
					{
						System.IO.File.Delete(SpeedTestPath);
					}

					Buffer = new byte[100][];

					ParallelOptions parallelOptions1 = new ParallelOptions();
					parallelOptions1.MaxDegreeOfParallelism = Buffer.Length;
					// Each of the 100 buffers gets 1 MiB of random bytes in parallel. The shared
					// Random is locked because it is not thread-safe. Generation happens before
					// timing starts.
					var Loop1Result = Parallel.For(0, Buffer.Length, parallelOptions1, (int Index) =>
					{
						Buffer[Index] = new byte[1048576];
						lock (Randomizer) { Randomizer.NextBytes(Buffer[Index]); }
					});

					FStream = new FileStream(SpeedTestPath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.SequentialScan);
					try
					{
						// The file is presized to 100 MiB (104857600 bytes) before the stopwatch
						// starts, so the allocation is not timed.
						FStream.SetLength(104857600);
						Speed.Start();
						Counter = 0;
						while (Counter < Buffer.Length)
						{
							// The limit is checked before each write, so the final write may end
							// past 10 seconds and still pass.
							if (Speed.ElapsedMilliseconds > 10000)
							{
								SpeedTestResult = false;
								this.RealSpeed = true;
								break;
							}
							FStream.Write(Buffer[Counter], 0, Buffer[Counter].Length);
							Counter += 1;
						}
					}
					finally
					{
						if (FStream != null) { FStream.Close(); }
					}
					Speed.Stop();

					System.IO.File.Delete(SpeedTestPath);

					if (SpeedTestResult)
					{
						this.RealSpeed = false;
						return true;
					}
				}
				catch { }
				return false;
			}
			catch (Exception ex) { QE.A(ex, this, SpeedTestDirectory, SpeedTestPath, SpeedTestResult, Randomizer, Counter, Speed, FStream, Buffer); throw; }
		}
#endregion
	}
}
