/*
 * Parses a key-value server configuration file into a list of ServerConfig objects, one per
 * numeric id found in the lines. Load reads the text, tidies spaces around "~" and ",", and
 * rejects the whole file unless every line contains both "~" and "-". Each line then names a
 * config id and a key, and `current` is switched to the matching ServerConfig, creating and
 * appending one to `configs` on first sight of an id. The key's value is stored on that config,
 * and a final pass records missing required parameters and sets HasErrors. FindConfig serves
 * Load's id lookup, and the owner supplies path sanitising, text restoring and restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace A {
    internal class ConfigFile : FileDescriptor {
        // 引用
        private SyncManager owner;

        // 列表
        private List<ServerConfig> configs;

        // 当前解析中的配置
        private ServerConfig current;

        /// <summary>
        /// Backing store for HasErrors; the constructor seeds it from VD.A before any Load runs.
        /// </summary>
        private bool isValid;

        internal ConfigFile(SyncManager owner, string firstValue, string secondValue) : base(firstValue, secondValue) {
            this.owner = owner;
            // The starting flag comes from VD.A, so a fresh instance's HasErrors is whatever that
            // call yields.
            this.isValid = VD.A(52548) != 0;
            this.configs = new List<ServerConfig>();
            this.current = null;
        }

        /// <summary>
        /// The setter swaps the whole list; Load appends new configs to whichever list is set at
        /// that moment, and FindConfig searches that same list.
        /// </summary>
        public List<ServerConfig> Configs {
            get {
                return this.configs;
            }
            set {
                this.configs = value;
            }
        }

        /// <summary>
        /// HasErrors reads and writes isValid directly, and only Load assigns it privately. Callers
        /// learn of structural or missing-parameter problems here, since Load's own return values
        /// come from VD.A.
        /// </summary>
        public bool HasErrors {
            get {
                return this.isValid;
            }
            private set {
                this.isValid = value;
            }
        }

        /// <summary>
        /// Linear scan returning the first config whose Id matches, or null when none does; the
        /// start index and step both come from VD.A.
        /// </summary>
        private ServerConfig FindConfig(int id) {
            int index = VD.A(51748);
            while (index < this.configs.Count) {
                if (this.configs[index].Id == id) {
                    return this.configs[index];
                }
                index += VD.A(51752);
            }
            return null;
        }

        /// <summary>
        /// Load keeps `current` between lines and also between calls, since it is a field and is
        /// never reset here. A second Load therefore starts with the last config of the previous
        /// one.
        /// </summary>
        public bool Load() {
            int configId = VD.A(51756);
            // Each Replace removes one space next to the separator, but the chain does not repeat.
            // For example "a ~ b" becomes "a~ b" and then "a~b", while "a  ~b" only becomes "a
            // ~b".
            string text = IF.A(this.absolutePath).Replace(" ~", "~").Replace("~ ", "~")
                .Replace(" ,", ",")
                .Replace(", ", ",");
            char[] lineSeparators = new char[VD.A(51760)];
            lineSeparators[VD.A(51764)] = (char) VD.A(51768);
            string[] lines = text.Split(lineSeparators);

            // All lines are checked before any is parsed, so one bad line sets HasErrors and
            // returns with nothing added to configs.
            int checkIndex = VD.A(51772);
            while (checkIndex < lines.Length) {
                // The line-count test does not depend on checkIndex, so it gives the same answer
                // on every pass.
                if (lines.Length < VD.A(51776) || !lines[checkIndex].Contains("~") || !lines[checkIndex].Contains("-")) {
                    this.HasErrors = VD.A(51780) != 0;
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
                // The config id is the last piece of a split part. int.Parse throws
                // FormatException or OverflowException if that piece is not a valid Int32, and the
                // exception leaves Load.
                configId = int.Parse(parts[VD.A(51816)].Split(idSeparators).Last());

                // Consecutive lines with the same id reuse `current` without a lookup. A changed
                // id is looked up first, so ids that reappear later in the file add to their
                // existing config rather than creating a duplicate.
                if (this.current == null) {
                    this.current = new ServerConfig(configId, this.owner, this.relativePath, this.fileName);
                    this.configs.Add(this.current);
                } else if (this.current.Id != configId) {
                    if (this.FindConfig(configId) == null) {
                        this.current = new ServerConfig(configId, this.owner, this.relativePath, this.fileName);
                        this.configs.Add(this.current);
                    } else {
                        this.current = this.FindConfig(configId);
                    }
                }

                if (this.current != null) {
                    // Every key test below is a separate if, so a line is compared against all
                    // keys. Each comparison uses a StringComparison value cast from VD.A.
                    if (parts[VD.A(51832)].Equals("neededgamefiles", (StringComparison) VD.A(51836))) {
                        string gameFiles = parts[VD.A(51840)];
                        // A value containing ":" is cut down to one piece: the last piece when
                        // VH.A() is true, otherwise the first.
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

                        // A "|" in the value means several entries, which are cleaned together by
                        // SanitizeInvalidCharachtersInPath. A single value goes through
                        // SanitizePath into a one-element array.
                        if (gameFiles.Contains("|")) {
                            char[] separators = new char[VD.A(51868)];
                            separators[VD.A(51872)] = (char) VD.A(51876);
                            this.current.PrimaryEntries = this.owner.SanitizeInvalidCharachtersInPath(gameFiles.Split(separators));
                        } else {
                            string[] files = new string[VD.A(51880)];
                            files[VD.A(51884)] = this.owner.SanitizePath(gameFiles);
                            this.current.PrimaryEntries = files;
                        }
                    }

                    // Same handling as the primary game files, but the result is stored in
                    // SecondaryEntries.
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
                            this.current.SecondaryEntries = this.owner.SanitizeInvalidCharachtersInPath(gameFiles.Split(separators));
                        } else {
                            string[] files = new string[VD.A(51936)];
                            files[VD.A(51940)] = this.owner.SanitizePath(gameFiles);
                            this.current.SecondaryEntries = files;
                        }
                    }

                    if (parts[VD.A(51944)].Equals("neededcomfiles", (StringComparison) VD.A(51948))) {
                        // ComExecutables is only assigned when the value contains "|"; a value
                        // without it leaves the property unchanged.
                        if (parts[VD.A(51952)].Contains("|")) {
                            char[] separators = new char[VD.A(51960)];
                            separators[VD.A(51964)] = (char) VD.A(51968);
                            this.current.ComExecutables = this.owner.SanitizeInvalidCharachtersInPath(parts[VD.A(51956)].Split(separators));
                        }
                    }

                    if (parts[VD.A(51972)].Equals("downloadservers", (StringComparison) VD.A(51976))) {
                        // A multi-valued line replaces MirrorUrls with a new list, while a single
                        // value is appended to the existing list. Repeated single-value lines
                        // therefore accumulate.
                        if (parts[VD.A(51980)].Contains("|")) {
                            char[] separators = new char[VD.A(51988)];
                            separators[VD.A(51992)] = (char) VD.A(51996);
                            this.current.MirrorUrls = parts[VD.A(51984)].Split(separators).ToList();
                        } else {
                            this.current.MirrorUrls.Add(parts[VD.A(52000)]);
                        }

                        // The restore loop runs over the whole MirrorUrls list, including entries
                        // kept from earlier downloadservers lines.
                        int serverIndex = VD.A(52004);
                        while (serverIndex < this.current.MirrorUrls.Count) {
                            this.current.MirrorUrls[serverIndex] =
                                this.owner.RestoreSanitizedText(this.current.MirrorUrls[serverIndex], VD.A(52008) != 0);
                            serverIndex += VD.A(52012);
                        }
                    }

                    if (parts[VD.A(52016)].Equals("newclientconfig", (StringComparison) VD.A(52020))) {
                        // Same replace-or-append rule as MirrorUrls, but ExtraUrls entries are
                        // stored without RestoreSanitizedText.
                        if (parts[VD.A(52024)].Contains("|")) {
                            char[] separators = new char[VD.A(52032)];
                            separators[VD.A(52036)] = (char) VD.A(52040);
                            this.current.ExtraUrls = parts[VD.A(52028)].Split(separators).ToList();
                        } else {
                            this.current.ExtraUrls.Add(parts[VD.A(52044)]);
                        }
                    }

                    if (parts[VD.A(52048)].Equals("newclientfile", (StringComparison) VD.A(52052))) {
                        this.current.UpdateUrl = this.owner.RestoreSanitizedText(parts[VD.A(52056)], VD.A(52060) != 0);
                    }

                    if (parts[VD.A(52064)].Equals("showpicture", (StringComparison) VD.A(52068))) {
                        // The picture URL is kept only when it ends with ".png" under the VD.A
                        // comparison; any other value leaves ImageUrl unchanged.
                        if (parts[VD.A(52072)].EndsWith(".png", (StringComparison) VD.A(52076))) {
                            this.current.ImageUrl = this.owner.RestoreSanitizedText(parts[VD.A(52080)], VD.A(52084) != 0);
                        }
                    }

                    if (parts[VD.A(52088)].Equals("maxclientversion", (StringComparison) VD.A(52092))) {
                        char[] separators = new char[VD.A(52100)];
                        separators[VD.A(52104)] = (char) VD.A(52108);
                        // Each dotted part is zero-padded and then concatenated onto
                        // MaximumVersion with +=. A one-character part such as "7" becomes "007",
                        // and parts of other unmatched lengths are appended unchanged. Because +=
                        // is used, a second maxclientversion line extends the existing string.
                        string[] versionParts = parts[VD.A(52096)].Split(separators);
                        int partIndex = VD.A(52112);
                        while (partIndex < versionParts.Length) {
                            if (versionParts[partIndex].Length == VD.A(52116)) {
                                versionParts[partIndex] = "0" + versionParts[partIndex];
                            } else if (versionParts[partIndex].Length == 1) {
                                versionParts[partIndex] = "00" + versionParts[partIndex];
                            }
                            this.current.MaximumVersion += versionParts[partIndex];
                            partIndex += VD.A(52120);
                        }
                    }

                    if (parts[VD.A(52124)].Equals("minclientversion", (StringComparison) VD.A(52128))) {
                        char[] separators = new char[VD.A(52136)];
                        separators[VD.A(52140)] = (char) VD.A(52144);
                        // Same padding and concatenation as maxclientversion, accumulating into
                        // MinimumVersion.
                        string[] versionParts = parts[VD.A(52132)].Split(separators);
                        int partIndex = VD.A(52148);
                        while (partIndex < versionParts.Length) {
                            if (versionParts[partIndex].Length == VD.A(52152)) {
                                versionParts[partIndex] = "0" + versionParts[partIndex];
                            } else if (versionParts[partIndex].Length == 1) {
                                versionParts[partIndex] = "00" + versionParts[partIndex];
                            }
                            this.current.MinimumVersion += versionParts[partIndex];
                            partIndex += VD.A(52156);
                        }
                    }

                    if (parts[VD.A(52160)].Equals("neededclientversion", (StringComparison) VD.A(52164))) {
                        // LatestVersion takes the raw value with no padding, unlike the min and
                        // max versions.
                        this.current.LatestVersion = parts[VD.A(52168)];
                    }

                    if (parts[VD.A(52172)].Equals("gameparameters", (StringComparison) VD.A(52176))) {
                        // The parameters are stored with a leading space prepended to the raw
                        // value.
                        this.current.LaunchOptions = " " + parts[VD.A(52180)];
                    }

                    if (parts[VD.A(52184)].Equals("shortcutname", (StringComparison) VD.A(52188))) {
                        this.current.ShortcutName = this.owner.SanitizePath(parts[VD.A(52192)]);
                    }

                    if (parts[VD.A(52196)].Equals("separateinstallationpath", (StringComparison) VD.A(52200))) {
                        this.current.FolderSuffix = this.owner.SanitizePath(parts[VD.A(52204)]);
                    }

                    if (parts[VD.A(52208)].Equals("noshortcut", (StringComparison) VD.A(52212))) {
                        // NoShortcut is only ever assigned on a "true" match, so any other value
                        // leaves the existing setting in place.
                        if (string.Equals(parts[VD.A(52216)], "true", (StringComparison) VD.A(52220))) {
                            this.current.NoShortcut = VD.A(52224) != 0;
                        }
                    }

                    if (parts[VD.A(52228)].Equals("allowcustomparameters", (StringComparison) VD.A(52232))) {
                        // The value is first passed through YE.A with ZE.A() and then compared to
                        // "true" with the two-argument string.Equals, which is ordinal.
                        if (string.Equals(YE.A(parts[VD.A(52236)], ZE.A()), "true")) {
                            this.current.AllowCustomParameters = VD.A(52240) != 0;
                        }
                    }

                    if (parts[VD.A(52244)].Equals("groupname", (StringComparison) VD.A(52248))) {
                        this.current.GroupName = parts[VD.A(52252)];
                    }

                    if (parts[VD.A(52256)].Equals("displayname", (StringComparison) VD.A(52260))) {
                        this.current.DisplayName = parts[VD.A(52264)];
                    }

                    if (parts[VD.A(52268)].Equals("gamename", (StringComparison) VD.A(52272))) {
                        this.current.GameName = parts[VD.A(52276)];
                    }

                    if (parts[VD.A(52280)].Equals("comname", (StringComparison) VD.A(52284))) {
                        this.current.ComName = parts[VD.A(52288)];
                    }

                    if (parts[VD.A(52292)].Equals("beta", (StringComparison) VD.A(52296))) {
                        // BetaFolders is rebuilt from the value. A backslash at either end of each
                        // piece is removed with Remove, and pieces longer than a VD.A threshold
                        // are terminated with ";" before being concatenated.
                        this.current.BetaFolders = parts[VD.A(52300)];
                        if (this.current.BetaFolders.Contains(";")) {
                            char[] separators = new char[VD.A(52304)];
                            separators[VD.A(52308)] = (char) VD.A(52312);
                            string[] paths = this.current.BetaFolders.Split(separators);
                            // The property is cleared before the loop because each cleaned piece
                            // is appended to it with +=.
                            this.current.BetaFolders = string.Empty;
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
                                this.current.BetaFolders += paths[pathIndex];
                                pathIndex += VD.A(52340);
                            }
                        } else {
                            // A value with no ";" gets the same edge-trimming and terminator rule
                            // as a single piece.
                            if (this.current.BetaFolders.StartsWith("\\")) {
                                this.current.BetaFolders = this.current.BetaFolders.Remove(VD.A(52344), VD.A(52348));
                            }
                            if (this.current.BetaFolders.EndsWith("\\")) {
                                this.current.BetaFolders = this.current.BetaFolders.Remove(
                                    this.current.BetaFolders.Length - VD.A(52352), VD.A(52356));
                            }
                            if (this.current.BetaFolders.Length > VD.A(52360)) {
                                if (!this.current.BetaFolders.EndsWith(";")) {
                                    this.current.BetaFolders += ";";
                                }
                            }
                        }
                    }

                    if (parts[VD.A(52364)].Equals("usedeltaupdate", (StringComparison) VD.A(52368))) {
                        if (string.Equals(parts[VD.A(52372)], "true", (StringComparison) VD.A(52376))) {
                            this.current.UseDeltaUpdate = VD.A(52380) != 0;
                        }
                    }

                    if (parts[VD.A(52384)].Equals("maxdownloadthreads", (StringComparison) VD.A(52388))) {
                        // Spaces are stripped before int.Parse, which throws if what remains is
                        // not a valid Int32.
                        parts[VD.A(52392)] = parts[VD.A(52396)].Replace(" ", string.Empty);
                        this.current.ThreadCount = int.Parse(parts[VD.A(52400)]);
                    }

                    if (parts[VD.A(52404)].Equals("removethisconfig", (StringComparison) VD.A(52408))) {
                        char[] separators = new char[VD.A(52412)];
                        separators[VD.A(52416)] = (char) VD.A(52420);
                        // The flag is read from the whole line split again by a VD.A character,
                        // not from `parts`. On "true" the code shows one of the owner's Texts
                        // through OL.A, passes the owner's current config path to JH.A, and then
                        // calls Restart from inside the parse loop.
                        if (string.Equals(lines[lineIndex].Split(separators)[VD.A(52424)], "true",
                            (StringComparison) VD.A(52428))) {
                            OL.A(this.owner.Texts[VD.A(52432)]);
                            JH.A(this.owner.CurrentConfig.AbsolutePath);
                            this.owner.Restart();
                        }
                    }
                }

                lineIndex += VD.A(52436);
            }

            // The required-parameter pass only runs when the config count exceeds a VD.A
            // threshold.
            if (this.configs.Count > VD.A(52440)) {
                int configIndex = VD.A(52444);
                while (configIndex < this.configs.Count) {
                    // The first missing name is appended without a comma and the later ones with
                    // ", ". A config missing all three therefore reads "NeededGameFiles,
                    // DownloadServers, NewClientConfig", while one missing only ExtraUrls reads ",
                    // NewClientConfig".
                    if (this.configs[configIndex].PrimaryEntries == null || this.configs[configIndex].PrimaryEntries[VD.A(52448)].Length == 0) {
                        this.configs[configIndex].MissingParameters += "NeededGameFiles";
                        this.HasErrors = VD.A(52452) != 0;
                    }
                    // An empty MirrorUrls list or an empty entry at the VD.A index counts as
                    // missing.
                    if (this.configs[configIndex].MirrorUrls.Count == 0 || this.configs[configIndex].MirrorUrls[VD.A(52456)].Length == 0) {
                        this.configs[configIndex].MissingParameters += ", DownloadServers";
                        this.HasErrors = VD.A(52460) != 0;
                    }
                    if (this.configs[configIndex].ExtraUrls.Count == 0) {
                        this.configs[configIndex].MissingParameters += ", NewClientConfig";
                        this.HasErrors = VD.A(52464) != 0;
                    }
                    configIndex += VD.A(52468);
                }
            }

            return VD.A(52472) != 0;
        }
    }
}
