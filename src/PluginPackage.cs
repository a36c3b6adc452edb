/*
 * Describes one downloadable package on top of FileDescriptor, assigning three constructor
 * arguments to inherited members and keeping a bitness tag and a settable downloaded-byte counter.
 */
namespace A {
    internal sealed class PluginPackage : FileDescriptor {
        // 游戏相关 ------------------------------
        // 游戏位数
        private string bitness;

        private long size;

        internal PluginPackage(long id, string name, string displayName, string bitness, string firstValue,
                    string secondValue) :
            base(firstValue, secondValue) {
            // The id goes into fileSize, the name into md5 and displayName into Url.
            this.fileSize = id;
            this.md5 = name;
            this.Url = displayName;
            this.size = VD.A(51744);
            // Only an exact ordinal "32Bit" or "64Bit" is stored; any other value leaves bitness
            // null.
            if (string.Equals(bitness, "32Bit") || string.Equals(bitness, "64Bit")) {
                this.bitness = bitness;
            }
        }

        public string Bitness {
            get {
                return this.bitness;
            }
        }

        /// <summary>
        /// The counter starts at a VD.A value and can be overwritten freely.
        /// </summary>
        public long DownloadedBytes {
            get {
                return this.size;
            }
            set {
                this.size = value;
            }
        }
    }
}
