namespace JustSyncArmA {
    internal sealed class CD : AD {
        // 游戏相关 ------------------------------
        // 游戏位数
        private string bitness;

        private long size;

        internal CD(long id, string name, string displayName, string bitness, string firstValue,
                    string secondValue) :
            base(firstValue, secondValue) {
            this.ns = id;
            this.np = name;
            this.nq = displayName;
            this.size = VD.A(51744);
            if (string.Equals(bitness, "32Bit") || string.Equals(bitness, "64Bit")) {
                this.bitness = bitness;
            }
        }

        public string Bitness {
            get {
                return this.bitness;
            }
        }

        public long Size {
            get {
                return this.size;
            }
            set {
                this.size = value;
            }
        }
    }
}
