using System.IO;

namespace A.Properties
{
    // The embedded 7za.exe that start-up writes to the app-data folder (SyncManager.Initialize.cs); one build serves 32 and 64 bit.
    internal static class Resources
    {
        internal static byte[] SevenZip32 => Read("7za.exe");

        internal static byte[] SevenZip64 => Read("7za.exe");

        private static byte[] Read(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(name))
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
