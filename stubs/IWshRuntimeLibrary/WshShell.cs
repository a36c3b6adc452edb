// Stand-in for the COM interop types IWshRuntimeLibrary.WshShell / IWshShortcut of Windows
// Script Host, used by MainWindow.CreateShortcut_Click (src/MainWindow.cs, "Verknüpfung erstellen") to write
// <SelectedShortcutPath>\<ShortcutName>.lnk. There is no COM here: Save() writes the shortcut's
// fields to its path as plain text lines "Key=Value" (UTF-8, LF) instead of a binary .lnk.
// Only the members MainWindow uses.
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        // As in the interop assembly, the result is typed object; the caller casts it.
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    internal sealed class WshShortcut : IWshShortcut
    {
        private readonly string path;

        internal WshShortcut(string path)
        {
            this.path = path;
            TargetPath = string.Empty;
            Arguments = string.Empty;
            WorkingDirectory = string.Empty;
            IconLocation = string.Empty;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            var text = new StringBuilder();
            text.Append("TargetPath=").Append(TargetPath).Append('\n');
            text.Append("Arguments=").Append(Arguments).Append('\n');
            text.Append("WorkingDirectory=").Append(WorkingDirectory).Append('\n');
            text.Append("IconLocation=").Append(IconLocation).Append('\n');
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }
    }
}
