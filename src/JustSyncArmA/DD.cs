using System;
using System.Collections.Generic;
using System.Linq;

namespace JustSyncArmA {
    internal class DD : AD {
        // 引用
        private QB owner;

        // 列表
        private List<ED> configs;

        // 当前解析中的配置
        private ED current;

        private bool isValid;

        internal DD(QB owner, string firstValue, string secondValue) : base(firstValue, secondValue) {
            this.owner = owner;
            this.isValid = VD.A(52548) != 0;
            this.configs = new List<ED>();
            this.current = null;
        }

        public List<ED> Configs {
            get {
                return this.configs;
            }
            set {
                this.configs = value;
            }
        }

        public bool IsValid {
            get {
                return this.isValid;
            }
            private set {
                this.isValid = value;
            }
        }

        private ED FindConfig(int id) {
            int index = VD.A(51748);
            while (index < this.configs.Count) {
                if (this.configs[index].B == id) {
                    return this.configs[index];
                }
                index += VD.A(51752);
            }
            return null;
        }

        public bool B() {
            int configId = VD.A(51756);
            string text = IF.A(this.nn).Replace(" ~", "~").Replace("~ ", "~")
                .Replace(" ,", ",")
                .Replace(", ", ",");
            char[] lineSeparators = new char[VD.A(51760)];
            lineSeparators[VD.A(51764)] = (char) VD.A(51768);
            string[] lines = text.Split(lineSeparators);

            int checkIndex = VD.A(51772);
            while (checkIndex < lines.Length) {
                if (lines.Length < VD.A(51776) || !lines[checkIndex].Contains("~") || !lines[checkIndex].Contains("-")) {
                    this.IsValid = VD.A(51780) != 0;
                    return VD.A(51784) != 0;
                }
                checkIndex += VD.A(51788);
            }

            int lineIndex = VD.A(51792);
            while (lineIndex < lines.Length) {
                lines[lineIndex] = lines[lineIndex].Replace("\r\n", string.Empty);
                char[] partSeparators = new char[VD.A(51796)];
                partSeparators[VD.A(51800)] = (char) VD.A(51804);
                string[] parts = lines[lineIndex].Split(partSeparators);
                parts[VD.A(51808)] = parts[VD.A(51812)].Replace(" ", string.Empty);
                char[] idSeparators = new char[VD.A(51820)];
                idSeparators[VD.A(51824)] = (char) VD.A(51828);
                configId = int.Parse(parts[VD.A(51816)].Split(idSeparators).Last());

                if (this.current == null) {
                    this.current = new ED(configId, this.owner, this.nm, this.no);
                    this.configs.Add(this.current);
                } else if (this.current.B != configId) {
                    if (this.FindConfig(configId) == null) {
                        this.current = new ED(configId, this.owner, this.nm, this.no);
                        this.configs.Add(this.current);
                    } else {
                        this.current = this.FindConfig(configId);
                    }
                }

                if (this.current != null) {
                    if (parts[VD.A(51832)].Equals("neededgamefiles", (StringComparison) VD.A(51836))) {
                        string gameFiles = parts[VD.A(51840)];
                        if (gameFiles.Contains(":")) {
                            if (VH.A()) {
                                char[] separators = new char[VD.A(51844)];
                                separators[VD.A(51848)] = (char) VD.A(51852);
                                gameFiles = gameFiles.Split(separators).Last();
                            } else {
                                char[] separators = new char[VD.A(51856)];
                                separators[VD.A(51860)] = (char) VD.A(51864);
                                gameFiles = gameFiles.Split(separators).First();
                            }
                        }

                        if (gameFiles.Contains("|")) {
                            char[] separators = new char[VD.A(51868)];
                            separators[VD.A(51872)] = (char) VD.A(51876);
                            this.current.A = this.owner.E(gameFiles.Split(separators));
                        } else {
                            string[] files = new string[VD.A(51880)];
                            files[VD.A(51884)] = this.owner.D(gameFiles);
                            this.current.A = files;
                        }
                    }

                    if (parts[VD.A(51888)].Equals("secondneededgamefiles", (StringComparison) VD.A(51892))) {
                        string gameFiles = parts[VD.A(51896)];
                        if (gameFiles.Contains(":")) {
                            if (VH.A()) {
                                char[] separators = new char[VD.A(51900)];
                                separators[VD.A(51904)] = (char) VD.A(51908);
                                gameFiles = gameFiles.Split(separators).Last();
                            } else {
                                char[] separators = new char[VD.A(51912)];
                                separators[VD.A(51916)] = (char) VD.A(51920);
                                gameFiles = gameFiles.Split(separators).First();
                            }
                        }

                        if (gameFiles.Contains("|")) {
                            char[] separators = new char[VD.A(51924)];
                            separators[VD.A(51928)] = (char) VD.A(51932);
                            this.current.B = this.owner.E(gameFiles.Split(separators));
                        } else {
                            string[] files = new string[VD.A(51936)];
                            files[VD.A(51940)] = this.owner.D(gameFiles);
                            this.current.B = files;
                        }
                    }

                    if (parts[VD.A(51944)].Equals("neededcomfiles", (StringComparison) VD.A(51948))) {
                        if (parts[VD.A(51952)].Contains("|")) {
                            char[] separators = new char[VD.A(51960)];
                            separators[VD.A(51964)] = (char) VD.A(51968);
                            this.current.C = this.owner.E(parts[VD.A(51956)].Split(separators));
                        }
                    }

                    if (parts[VD.A(51972)].Equals("downloadservers", (StringComparison) VD.A(51976))) {
                        if (parts[VD.A(51980)].Contains("|")) {
                            char[] separators = new char[VD.A(51988)];
                            separators[VD.A(51992)] = (char) VD.A(51996);
                            this.current.A = parts[VD.A(51984)].Split(separators).ToList();
                        } else {
                            this.current.A.Add(parts[VD.A(52000)]);
                        }

                        int serverIndex = VD.A(52004);
                        while (serverIndex < this.current.A.Count) {
                            this.current.A[serverIndex] =
                                this.owner.L(this.current.A[serverIndex], VD.A(52008) != 0);
                            serverIndex += VD.A(52012);
                        }
                    }

                    if (parts[VD.A(52016)].Equals("newclientconfig", (StringComparison) VD.A(52020))) {
                        if (parts[VD.A(52024)].Contains("|")) {
                            char[] separators = new char[VD.A(52032)];
                            separators[VD.A(52036)] = (char) VD.A(52040);
                            this.current.B = parts[VD.A(52028)].Split(separators).ToList();
                        } else {
                            this.current.B.Add(parts[VD.A(52044)]);
                        }
                    }

                    if (parts[VD.A(52048)].Equals("newclientfile", (StringComparison) VD.A(52052))) {
                        this.current.E = this.owner.L(parts[VD.A(52056)], VD.A(52060) != 0);
                    }

                    if (parts[VD.A(52064)].Equals("showpicture", (StringComparison) VD.A(52068))) {
                        if (parts[VD.A(52072)].EndsWith(".png", (StringComparison) VD.A(52076))) {
                            this.current.F = this.owner.L(parts[VD.A(52080)], VD.A(52084) != 0);
                        }
                    }

                    if (parts[VD.A(52088)].Equals("maxclientversion", (StringComparison) VD.A(52092))) {
                        char[] separators = new char[VD.A(52100)];
                        separators[VD.A(52104)] = (char) VD.A(52108);
                        string[] versionParts = parts[VD.A(52096)].Split(separators);
                        int partIndex = VD.A(52112);
                        while (partIndex < versionParts.Length) {
                            if (versionParts[partIndex].Length == VD.A(52116)) {
                                versionParts[partIndex] = "0" + versionParts[partIndex];
                            } else {
                                versionParts[partIndex] = "00" + versionParts[partIndex];
                            }
                            this.current.C += versionParts[partIndex];
                            partIndex += VD.A(52120);
                        }
                    }

                    if (parts[VD.A(52124)].Equals("minclientversion", (StringComparison) VD.A(52128))) {
                        char[] separators = new char[VD.A(52136)];
                        separators[VD.A(52140)] = (char) VD.A(52144);
                        string[] versionParts = parts[VD.A(52132)].Split(separators);
                        int partIndex = VD.A(52148);
                        while (partIndex < versionParts.Length) {
                            if (versionParts[partIndex].Length == VD.A(52152)) {
                                versionParts[partIndex] = "0" + versionParts[partIndex];
                            } else {
                                versionParts[partIndex] = "00" + versionParts[partIndex];
                            }
                            this.current.B += versionParts[partIndex];
                            partIndex += VD.A(52156);
                        }
                    }

                    if (parts[VD.A(52160)].Equals("neededclientversion", (StringComparison) VD.A(52164))) {
                        this.current.D = parts[VD.A(52168)];
                    }

                    if (parts[VD.A(52172)].Equals("gameparameters", (StringComparison) VD.A(52176))) {
                        this.current.H = " " + parts[VD.A(52180)];
                    }

                    if (parts[VD.A(52184)].Equals("shortcutname", (StringComparison) VD.A(52188))) {
                        this.current.I = this.owner.D(parts[VD.A(52192)]);
                    }

                    if (parts[VD.A(52196)].Equals("separateinstallationpath", (StringComparison) VD.A(52200))) {
                        this.current.G = this.owner.D(parts[VD.A(52204)]);
                    }

                    if (parts[VD.A(52208)].Equals("noshortcut", (StringComparison) VD.A(52212))) {
                        if (string.Equals(parts[VD.A(52216)], "true", (StringComparison) VD.A(52220))) {
                            this.current.A = VD.A(52224) != 0;
                        }
                    }

                    if (parts[VD.A(52228)].Equals("allowcustomparameters", (StringComparison) VD.A(52232))) {
                        if (string.Equals(YE.A(parts[VD.A(52236)], ZE.A()), "true")) {
                            this.current.B = VD.A(52240) != 0;
                        }
                    }

                    if (parts[VD.A(52244)].Equals("groupname", (StringComparison) VD.A(52248))) {
                        this.current.J = parts[VD.A(52252)];
                    }

                    if (parts[VD.A(52256)].Equals("displayname", (StringComparison) VD.A(52260))) {
                        this.current.M = parts[VD.A(52264)];
                    }

                    if (parts[VD.A(52268)].Equals("gamename", (StringComparison) VD.A(52272))) {
                        this.current.K = parts[VD.A(52276)];
                    }

                    if (parts[VD.A(52280)].Equals("comname", (StringComparison) VD.A(52284))) {
                        this.current.L = parts[VD.A(52288)];
                    }

                    if (parts[VD.A(52292)].Equals("beta", (StringComparison) VD.A(52296))) {
                        this.current.A = parts[VD.A(52300)];
                        if (this.current.A.Contains(";")) {
                            char[] separators = new char[VD.A(52304)];
                            separators[VD.A(52308)] = (char) VD.A(52312);
                            string[] paths = this.current.A.Split(separators);
                            this.current.A = string.Empty;
                            int pathIndex = VD.A(52316);
                            while (pathIndex < paths.Length) {
                                if (paths[pathIndex].StartsWith("\\")) {
                                    paths[pathIndex] = paths[pathIndex].Remove(VD.A(52320), VD.A(52324));
                                }
                                if (paths[pathIndex].EndsWith("\\")) {
                                    paths[pathIndex] = paths[pathIndex].Remove(
                                        paths[pathIndex].Length - VD.A(52328), VD.A(52332));
                                }
                                if (paths[pathIndex].Length > VD.A(52336)) {
                                    if (!paths[pathIndex].EndsWith(";")) {
                                        paths[pathIndex] += ";";
                                    }
                                }
                                this.current.A += paths[pathIndex];
                                pathIndex += VD.A(52340);
                            }
                        } else {
                            if (this.current.A.StartsWith("\\")) {
                                this.current.A = this.current.A.Remove(VD.A(52344), VD.A(52348));
                            }
                            if (this.current.A.EndsWith("\\")) {
                                this.current.A = this.current.A.Remove(
                                    this.current.A.Length - VD.A(52352), VD.A(52356));
                            }
                            if (this.current.A.Length > VD.A(52360)) {
                                if (!this.current.A.EndsWith(";")) {
                                    this.current.A += ";";
                                }
                            }
                        }
                    }

                    if (parts[VD.A(52364)].Equals("usedeltaupdate", (StringComparison) VD.A(52368))) {
                        if (string.Equals(parts[VD.A(52372)], "true", (StringComparison) VD.A(52376))) {
                            this.current.C = VD.A(52380) != 0;
                        }
                    }

                    if (parts[VD.A(52384)].Equals("maxdownloadthreads", (StringComparison) VD.A(52388))) {
                        parts[VD.A(52392)] = parts[VD.A(52396)].Replace(" ", string.Empty);
                        this.current.A = int.Parse(parts[VD.A(52400)]);
                    }

                    if (parts[VD.A(52404)].Equals("removethisconfig", (StringComparison) VD.A(52408))) {
                        char[] separators = new char[VD.A(52412)];
                        separators[VD.A(52416)] = (char) VD.A(52420);
                        if (string.Equals(lines[lineIndex].Split(separators)[VD.A(52424)], "true",
                            (StringComparison) VD.A(52428))) {
                            OL.A(this.owner.A[VD.A(52432)]);
                            JH.A(((AD) this.owner.A).E);
                            this.owner.J();
                        }
                    }
                }

                lineIndex += VD.A(52436);
            }

            if (this.configs.Count > VD.A(52440)) {
                int configIndex = VD.A(52444);
                while (configIndex < this.configs.Count) {
                    if (this.configs[configIndex].A == null || this.configs[configIndex].A[VD.A(52448)].Length == 0) {
                        this.configs[configIndex].N += "NeededGameFiles";
                        this.IsValid = VD.A(52452) != 0;
                    }
                    if (this.configs[configIndex].A == null || this.configs[configIndex].A[VD.A(52456)].Length == 0) {
                        this.configs[configIndex].N += ", DownloadServers";
                        this.IsValid = VD.A(52460) != 0;
                    }
                    if (this.configs[configIndex].B.Count == 0) {
                        this.configs[configIndex].N += ", NewClientConfig";
                        this.IsValid = VD.A(52464) != 0;
                    }
                    configIndex += VD.A(52468);
                }
            }

            return VD.A(52472) != 0;
        }
    }
}
