/*
 * Runs one synchronization pass over the selected entries of Items and then reconciles UpdateCache
 * and reports the outcome. For each selected entry it checks files in parallel, resets the shared
 * progress counters and computes sizes. It then starts one thread per file that needs a copy,
 * update or download, throttling starts by polling RunningDownloads, RunningCopies and Paused.
 * Afterwards it handles an optional package and its TS files, removes obsolete files and writes
 * versions. Label, bar, button and dialog changes are marshalled through Invoke, and
 * ReportNeededAccess ends the whole process when access is missing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace A
{
  internal sealed partial class SyncManager
  {
    public string Title { get; set; }

    /// <summary>
    /// Returns true whenever it returns at all; the only other way out is ReportNeededAccess, which
    /// calls Environment.Exit.
    /// </summary>
    public bool Synchronize(MetroButton button)
    {
      AnythingUpdated = false;
      CalculatingSizes = false;
      StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Empty);
      for (int modIndex = 0; modIndex < Items.Count; modIndex++)
      {
        Addon mod = Items[modIndex];
        if (mod.IsSelected)
        {
          ParallelOptions checkOptions = new ParallelOptions();
          // Math.Max keeps the limit at least 1, because ParallelOptions rejects zero and an entry
          // with no files would otherwise throw.
          checkOptions.MaxDegreeOfParallelism = Math.Max(1, mod.Files.Count);
          Parallel.For(0, mod.Files.Count, checkOptions, index => CheckFile(modIndex, index));
          // The counters are reset per entry, after the checks, so ShowFileProgress reports on
          // this entry alone.
          ProcessedBytes = 0;
          startedFiles = 0;
          PlannedFiles = 0;
          mod.ComputeSizes();
          // An entry with nothing to fetch skips the worker phase but still goes through the
          // package, cleanup and version steps below.
          if (mod.DownloadSize + mod.UpdateSize > 0)
          {
            AnythingUpdated = true;
            mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), 0);
            button.Invoke(new Action<bool>(enabled => button.Enabled = enabled), true);
            button.Invoke(new Action<string>(text => button.Text = text), Texts[55]);
            for (int fileIndex = 0; fileIndex < mod.Files.Count; fileIndex++)
            {
              // Each thread lambda needs its own copies, because the for variables are shared by
              // every iteration and a thread could otherwise read a later index.
              int currentMod = modIndex;
              int currentFile = fileIndex;
              // The else-if order means a file with several flags gets only the first action:
              // copy, then update, then download.
              if (mod.Files[fileIndex].NeedsCopy)
              {
                // Copies are not added to startedFiles, so the x/y count in the status text covers
                // only updates and downloads.
                Interlocked.Increment(ref RunningCopies);
                new Thread(() => CopyLocalFile(currentMod, currentFile)).Start();
              }
              else if (mod.Files[fileIndex].NeedsUpdate)
              {
                Interlocked.Increment(ref RunningDownloads);
                Interlocked.Increment(ref startedFiles);
                new Thread(() => UpdateFile(currentMod, currentFile)).Start();
              }
              else if (mod.Files[fileIndex].NeedsDownload)
              {
                Interlocked.Increment(ref RunningDownloads);
                Interlocked.Increment(ref startedFiles);
                new Thread(() => DownloadFile(currentMod, currentFile)).Start();
              }
              // The next file starts only when fewer than ThreadCount downloads run and nothing is
              // paused. Without RealSpeed it also waits for every copy to finish; with it, it
              // waits while more than three run. With ThreadCount 4, four running downloads hold
              // the loop until one finishes.
              while (RunningDownloads > CurrentConfig.ThreadCount - 1 || !RealSpeed && RunningCopies > 0 || RealSpeed && RunningCopies > 3 || Paused)
              {
                try
                {
                  ShowFileProgress(mod);
                }
                catch
                {
                }
                Thread.Sleep(100);
              }
            }
            // After the last start, this waits for every copy, download and job to drain, and
            // keeps waiting while paused.
            while (RunningDownloads != 0L || RunningJobs != 0L || RunningCopies != 0L || Paused)
            {
              try
              {
                if (RunningDownloads != 0L || RunningCopies != 0L)
                  ShowFileProgress(mod);
                else
                  ShowPendingStatus();
              }
              catch
              {
              }
              Thread.Sleep(100);
            }
          }
          button.Invoke(new Action<bool>(enabled => button.Enabled = enabled), true);
          button.Invoke(new Action<string>(text => button.Text = text), Texts[7]);
          if (mod.IsPackage)
          {
            int packageMod = modIndex;
            Interlocked.Increment(ref RunningDownloads);
            new Thread(() => DownloadPackage(packageMod)).Start();
            while (RunningDownloads > 0)
            {
              long total = mod.Package.FileSize;
              long received = mod.Package.DownloadedBytes;
              string text;
              // Values above 1048576 bytes show in MB by integer division, so 5,500,000 of
              // 10,000,000 bytes reads 5MB/9MB.
              if (total > 1048576)
                text = string.Format(Texts[51] + " 1/1   {0}MB/{1}MB", received / 1048576, total / 1048576);
              else
                text = string.Format(Texts[51] + " 1/1   {0}KB/{1}KB", received / 1024, total / 1024);
              StatusLabel.Invoke(new Action<string>(value => StatusLabel.Text = value), text);
              // The percentage is received scaled against total: 2,500,000 of 10,000,000 gives 25,
              // and values above Maximum are clamped below.
              int percent = Convert.ToInt32(Math.Round(100.0 / Convert.ToDouble(total) * received, 0));
              if (percent <= mod.ProgressBar.Maximum)
                mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), percent);
              else
                mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), mod.ProgressBar.Maximum);
              Thread.Sleep(100);
            }
            // ShowPendingStatus sleeps up to 1.2 seconds per call, which paces this loop.
            while (RunningJobs > 0)
              ShowPendingStatus();
            string[] pluginFiles = Directory.GetFiles(TempPath + "JustSyncArmA\\TS", "*", SearchOption.AllDirectories);
            if (pluginFiles.Length != 0)
            {
              object syncRoot = new object();
              bool useTrash = false;
              // Only the text before the first colon is compared, so D:\Games and C:\Temp count as
              // different drives and turn on useTrash.
              if (!string.Equals(ComPath.Split(':')[0], TempPath.Split(':')[0], StringComparison.OrdinalIgnoreCase))
              {
                useTrash = true;
                bool needsAccess = false;
                if (Directory.Exists(ComPath + "\\JustSyncArmATrash"))
                {
                  try
                  {
                    // An existing trash folder is emptied in parallel; any failure records the
                    // path, ending in a pipe, in builder.
                    string[] trashFiles = Directory.GetFiles(ComPath + "\\JustSyncArmATrash", "*", SearchOption.AllDirectories);
                    if (trashFiles.Length != 0)
                    {
                      ParallelOptions trashOptions = new ParallelOptions();
                      trashOptions.MaxDegreeOfParallelism = trashFiles.Length;
                      Parallel.For(0, trashFiles.Length, trashOptions, index => DeleteTrashFile(trashFiles[index]));
                    }
                  }
                  catch
                  {
                    needsAccess = true;
                    builder.Append(ComPath + "\\JustSyncArmATrash|");
                  }
                }
                else
                {
                  try
                  {
                    // A missing trash folder is created and marked hidden; failure records ComPath
                    // instead.
                    DirectoryInfo trash = Directory.CreateDirectory(ComPath + "\\JustSyncArmATrash");
                    trash.Attributes = FileAttributes.Hidden;
                  }
                  catch
                  {
                    needsAccess = true;
                    builder.Append(ComPath + "|");
                  }
                }
                // ReportNeededAccess exits the process, so none of the install steps run after it.
                if (needsAccess)
                  ReportNeededAccess(Texts[47]);
              }
              if (pluginFiles.Length != 0)
              {
                ParallelOptions pluginOptions = new ParallelOptions();
                pluginOptions.MaxDegreeOfParallelism = pluginFiles.Length;
                // All install calls share syncRoot, useTrash and the one builder.
                Parallel.For(0, pluginFiles.Length, pluginOptions, index => InstallPluginFile(pluginFiles[index], useTrash, syncRoot));
              }
              // Anything recorded in builder during installation also ends in the access report
              // and process exit.
              if (builder.Length > 0)
                ReportNeededAccess(Texts[47]);
            }
          }
          // Maximum is reset to 100 before Value is set, so the bar shows full whatever range it
          // had.
          mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Maximum = value), 100);
          mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), 100);
          if (mod.Folders.Count > 0)
          {
            ParallelOptions cleanupOptions = new ParallelOptions();
            cleanupOptions.MaxDegreeOfParallelism = mod.Folders.Count;
            Parallel.For(0, mod.Folders.Count, cleanupOptions, index => DeleteObsoleteFile(modIndex, index));
          }
          WriteModVersions(modIndex);
        }
      }
      StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Empty);
      UpdateCache.MatchAll();
      List<string> missing = new List<string>();
      for (int i = 0; i < UpdateCache.Items.Count; i++)
      {
        if (!UpdateCache.Items[i].Matched)
        {
          missing.Add(UpdateCache.Items[i].FilePath);
          // After Remove the next entry shifts into slot i, and decrementing i makes the loop
          // check it instead of skipping it.
          UpdateCache.Items.Remove(UpdateCache.Items[i]);
          i--;
        }
      }
      if (missing.Count > 0)
      {
        ObsoleteFilesDialog missingForm = new ObsoleteFilesDialog(this, missing);
        missingForm.TopMost = true;
        missingForm.ShowInTaskbar = false;
        // The dialog is shown on the button's thread, and Invoke blocks until it closes, so the
        // cache is saved only afterwards.
        button.Invoke(new Action(() => missingForm.ShowDialog()));
      }
      UpdateCache.Save();
      for (int i = 0; i < Items.Count; i++)
      {
        // The name match is exact and case-sensitive; break shows the dialog at most once.
        if (string.Equals(Items[i].Name, "ace"))
        {
          // The dialog needs the entry selected, not optional or required anyway, and the config
          // file present under GameDirectory.
          if (Items[i].IsSelected && (!Items[i].IsOptional || Items[i].IsRequired) && File.Exists(GameDirectory + "\\userconfig\\ace\\ace_clientside_config.hpp"))
          {
            AceProfileDialog configForm = new AceProfileDialog(this);
            configForm.TopMost = true;
            configForm.ShowInTaskbar = false;
            button.Invoke(new Action(() => configForm.ShowDialog()));
            break;
          }
        }
      }
      if (AnythingUpdated)
        ShowMessage(Texts[38], MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      else
        ShowMessage(Texts[35], MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      return true;
    }

    /// <summary>
    /// Same text and clamping as the package loop, but the byte total is DownloadSize plus
    /// UpdateSize; ProcessedBytes of 3 MiB against 12 MiB gives 25 percent.
    /// </summary>
    private void ShowFileProgress(Addon mod)
    {
      long total = mod.DownloadSize + mod.UpdateSize;
      string text;
      if (total > 1048576)
        text = string.Format(Texts[51] + " {0}/{1}   {2}MB/{3}MB", startedFiles, PlannedFiles, ProcessedBytes / 1048576, total / 1048576);
      else
        text = string.Format(Texts[51] + " {0}/{1}   {2}KB/{3}KB", startedFiles, PlannedFiles, ProcessedBytes / 1024, total / 1024);
      StatusLabel.Invoke(new Action<string>(value => StatusLabel.Text = value), text);
      int percent = Convert.ToInt32(Math.Round(100.0 / Convert.ToDouble(total) * ProcessedBytes, 0));
      if (percent <= mod.ProgressBar.Maximum)
        mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), percent);
      else
        mod.ProgressBar.Invoke(new Action<int>(value => mod.ProgressBar.Value = value), mod.ProgressBar.Maximum);
    }

    /// <summary>
    /// Draws the pending-job text with up to three growing dots, rereading RunningJobs at each step
    /// and returning as soon as it reaches zero, after at most four 300 ms sleeps.
    /// </summary>
    private void ShowPendingStatus()
    {
      StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Format(Texts[46], RunningJobs));
      if (RunningJobs != 0L)
      {
        Thread.Sleep(300);
        StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Format(Texts[46], RunningJobs) + ".");
        if (RunningJobs != 0L)
        {
          Thread.Sleep(300);
          StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Format(Texts[46], RunningJobs) + "..");
          if (RunningJobs != 0L)
          {
            Thread.Sleep(300);
            StatusLabel.Invoke(new Action<string>(text => StatusLabel.Text = text), string.Format(Texts[46], RunningJobs) + "...");
            if (RunningJobs != 0L)
              Thread.Sleep(300);
          }
        }
      }
    }

    /// <summary>
    /// Appends a timestamp to builder, overwrites NeededAccess.txt with its contents, shows the
    /// warning and ends the process with exit code 0.
    /// </summary>
    private void ReportNeededAccess(string message)
    {
      if (!Directory.Exists(SpecialFolderPath + "\\JustSyncArmA"))
        Directory.CreateDirectory(SpecialFolderPath + "\\JustSyncArmA");
      File.WriteAllText(SpecialFolderPath + "\\JustSyncArmA\\NeededAccess.txt", builder.Append(DateTime.Now.ToString()).ToString());
      ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      Environment.Exit(0);
    }

    /// <summary>
    /// Invoke runs the box on the form's thread and blocks until it closes, so result is set before
    /// it is returned; the form's title is the caption.
    /// </summary>
    public DialogResult ShowMessage(
      string text,
      MessageBoxButtons buttons,
      MessageBoxIcon icon,
      MessageBoxDefaultButton defaultButton)
    {
      DialogResult result = DialogResult.None;
      form.Invoke(new MethodInvoker(() => result = MessageBox.Show(form, text, form.Text, buttons, icon, defaultButton)));
      return result;
    }

    /// <summary>
    /// Returns the main module path of the first process under directory, or an empty string. The
    /// appended backslash keeps C:\Game from matching C:\Game2. Processes whose module cannot be
    /// read are skipped, and every Process object is disposed in finally, including after an early
    /// return.
    /// </summary>
    public string GetProcessPath(string directory)
    {
      Process[] processes = new Process[0];
      try
      {
        processes = Process.GetProcesses();
        for (int i = 0; i < processes.Length; i++)
        {
          try
          {
            if (processes[i].MainModule.FileName.StartsWith(directory + "\\", StringComparison.OrdinalIgnoreCase))
              return processes[i].MainModule.FileName;
          }
          catch
          {
          }
        }
      }
      catch
      {
      }
      finally
      {
        foreach (Process process in processes)
          process.Dispose();
      }
      return string.Empty;
    }

    private bool IsSameHost(string first, string second)
    {
      string firstHost;
      string secondHost;
      if (first.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        firstHost = first.Split('/')[2];
      else
        firstHost = first.Split(':')[0];
      if (second.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        secondHost = second.Split('/')[2];
      else
        secondHost = second.Split(':')[0];
      if (string.Equals(firstHost, secondHost))
        return true;
      return false;
    }
  }
}
