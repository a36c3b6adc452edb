/*
 * Extends the file record with the expected hashes and size, the source, archive and patch URLs,
 * paths normalized for a separate install, and the flags and sizes that decide how the local copy
 * is brought up to date. GetDownloadTimes is the core. It first checks the local file against
 * cached state or a fresh MD5. If that file is absent, it looks for an identical or usable
 * subfile. Otherwise it may run an external delta tool and compare the patch size it reports with
 * the archive size. It records its choice in NeedsDownload, NeedsUpdate, NeedsCopy and the
 * downloadTimes array. Many instances share the owning SyncManager's counters (RunningJobs,
 * RunningDownloads, PlannedFiles) through wait loops. The patch size arrives on another thread
 * through CaptureReply. owner.SeparateInstall decides whether normalized or raw paths are used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace A
{
    sealed class FileDescriptorInt : FileDescriptor
    {
        /// <summary>
        /// hash, secondHash and fingerprint are set only through setters that check their length.
        /// chunkId, normalizedFilePath and normalizedArchivePath are computed once in the
        /// constructor.
        /// </summary>
        private string hash,secondHash,fingerprint,url,archiveUrl,patchUrl,normalizedPath,normalizedFilePath,nameDirectory,name,normalizedArchivePath,chunkId;
        private bool replaceAuthorized,patchEnabled,recreateReference,bypassValidation;
        private long patchSize,archiveSize,expectedSize;
        /// <summary>
        /// Backs PartSizes. GetDownloadTimes writes its chosen sizes into this same array and
        /// returns it, so every caller holding the array sees later changes.
        /// </summary>
        private long[] downloadTimes;
        /// <summary>
        /// Holds two cache-entry slots: SetState writes one chosen by its fix argument, and
        /// GetState reads one chosen by owner.SeparateInstall.
        /// </summary>
        private UpdateCacheEntry[] threadStates;
        /// <summary>
        /// Candidate local copies of this file, added through AddSubFile under this descriptor's
        /// lock and scanned by GetDownloadTimes.
        /// </summary>
        private List<FileDescriptor> subFiles;
        /// <summary>
        /// The subfile chosen as a copy source or as the old file for the delta tool.
        /// GetDownloadTimes resets it to QAB.A at the start of every call.
        /// </summary>
        private FileDescriptor reference;
        /// <summary>
        /// Supplies the base directories, configuration, hashing helpers, shared counters and
        /// message display used by the path and planning methods.
        /// </summary>
        private SyncManager owner;

        /// <summary>
        /// The base constructor runs first and sets relativePath, fileName, absolutePath and
        /// archivePath from relativeDirectory and file.
        /// </summary>
        internal FileDescriptorInt(string hashValue, string secondHashValue, SyncManager manager, long size, long downloadSize, string source, string shortName, string relativeDirectory, string file) : base(relativeDirectory, file)
        {
            //Si el nombre de archivo viene con la ruta, es una Url. Se debe compartimentar.
            //Aplicar los ajustes necesarios para recuperar los datos correctos
            chunkId = YE.A(file,ZE.A());
            owner=manager;
            name = shortName;
            // nameDirectory later becomes the directory of the signature descriptor that
            // GetDownloadTimes downloads.
            nameDirectory = WG.A(shortName);
            expectedSize = size;
            archiveSize = downloadSize;
            // These go through the private length-checked setters, so a value of the wrong length
            // leaves the field null and a null argument makes the constructor throw.
            Hash = hashValue;
            SecondHash = secondHashValue;

            // Only a source that QF.A matches against "http" gets URLs: the archive and patch URLs
            // are JF.A of the source with ".j7z" and ".dus". Every other source leaves all three
            // URLs at MAB.A.
            if(QF.A(source,"http", (StringComparison)VD.A(51680)))
            {
                url=source;
                archiveUrl = JF.A(source,".j7z");
                patchUrl = JF.A(source,".dus");
            }
            else
            {
                url=MAB.A;
                archiveUrl=MAB.A;
                patchUrl=MAB.A;
            }
            #region routines normalization
            /*namespace\\path\\to\\file*/
            if(RF.A(relativeDirectory,"@"))
            {
                // This block runs only when RF.A matches relativeDirectory with "@". The directory
                // is split on the separator array built from BAB.A and VD.A.
                string normalized = string.Empty;
                char[] separators = BAB.A(VD.A(51684));
                separators[VD.A(51688)]= (char)VD.A(51692);
                string[] parts = NF.A(relativeDirectory,separators); //*Separamos los directorios*/
                // Each part that RM.A matches with "@" has owner.CurrentConfig.FolderSuffix
                // appended through JF.A before it is added back to the path.
                for(int index= VD.A(51696); index < parts.Length; index += VD.A(51700))
                {
                    /*Si no es el primero, y su nombre viene con la referencia de assets, la cambiamos relativa al repositorio*/
                    if(RM.A(parts[index],"@"))
                    {
                        parts[index] = JF.A(parts[index], manager.CurrentConfig.FolderSuffix);
                    }
                    // Each part is added after a backslash, so the rebuilt path starts with a
                    // separator. SG.A then receives that path together with the doubled and single
                    // backslash strings.
                    normalized = GF.A(normalized,"\\",parts[index]);
                }
                normalizedPath = SG.A(normalized,"\\\\","\\");
            }
            /*namespace\path\to\file*/
            else
            {
                // Directories that do not match "@" are used unchanged, so the normalized paths
                // then mirror the base paths.
                normalizedPath=relativeDirectory;
            }
            //ab transformamos las rutas a absolutas
            normalizedFilePath = GF.A(normalizedPath,"\\",file);
            normalizedArchivePath = YE.A(normalizedFilePath,ZE.A());
            #endregion
            #region Userconfig discovery
            /*Recognizing operating folder*/
            if(VD.A(51704) < relativeDirectory.Length)
            {
                // When the directory is long enough, bypassValidation depends on two tests: RI.A
                // against "userconfig", or the WG.A/YE.A-reduced directory, with leading
                // backslashes and slashes trimmed, equal to "userconfig". Shorter directories skip
                // both tests.
                if(RI.A(relativeDirectory,"userconfig",(StringComparison)VD.A(51708)) ||"userconfig" == YE.A(WG.A(relativeDirectory),ZE.A()).TrimStart('\\', '/'))
                    bypassValidation = VD.A(51712) != 0;
                else
                    bypassValidation = VD.A(51716) != 0;
            }
            else
                bypassValidation = VD.A(51716) != 0;

            #endregion
            // These are the starting planning state: the three flags, the patch size, an empty
            // fingerprint, no reference, and the downloadTimes and threadStates arrays sized from
            // VD.A.
            replaceAuthorized = VD.A(51720) != 0;
            patchEnabled = VD.A(51724) != 0;
            recreateReference = VD.A(51728) != 0;
            patchSize = VD.A(51732);
            downloadTimes = AAB.A(VD.A(51736));
            fingerprint = string.Empty;
            reference = QAB.A;
            threadStates = SBB.A(VD.A(51740));
            subFiles = new List<FileDescriptor>();
        }
        
        /// <summary>
        /// Chunk identifier
        /// </summary>
        public string ChunkId
        {
            get
            {
                try
                {
                    return chunkId;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// Expected content hash
        /// </summary>
        public string Hash
        {
            get
            {
                try
                {
                    return hash;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            private set
            {
                try
                {
                    // The hash is kept only when its length equals VD.A(51180). GetDownloadTimes
                    // compares it with cached and computed MD5 strings.
                    if(value.Length == VD.A(51180))hash = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// Set once by the constructor through the private setter, which checks the length against
        /// VD.A(51184).
        /// </summary>
        public string SecondHash
        {
            get
            {
                try
                {
                    return secondHash;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            private set
            {
                try
                {
                    if(value.Length == VD.A(51184))secondHash = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// Compared by GetDownloadTimes with the cached entry's Fingerprint to decide whether the
        /// cached size and MD5 can be trusted without rehashing.
        /// </summary>
        public string Fingerprint
        {
            get
            {
                try
                {
                    return fingerprint;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // A value of any other length is dropped silently, leaving the current
                    // fingerprint (empty at construction).
                    if(value.Length == VD.A(51188))fingerprint= value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        /// <summary>
        /// Authorized for replacement
        /// </summary>
        public bool NeedsDownload
        {
            get
            {
                try
                {
                    // Set by GetDownloadTimes when the full file or archive is chosen, including
                    // when a delta patch is judged not worth it.
                    return replaceAuthorized;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    replaceAuthorized = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        /// <summary>
        /// Patching enabled
        /// </summary>
        public bool NeedsUpdate
        {
            get
            {
                try
                {
                    // Set by GetDownloadTimes when the delta route is taken, and changed again at
                    // the end if the archive is preferred to the patch.
                    return patchEnabled;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    patchEnabled = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// Requires reference to be recreated
        /// </summary>
        public bool NeedsCopy
        {
            get
            {
                try
                {
                    // Set by GetDownloadTimes when a subfile with the expected size and hash
                    // becomes the copy source. The start of each call does not reset it.
                    return recreateReference;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    recreateReference = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// URL
        /// </summary>
        public string Url
        {
            // This Url hides the base Url, which returns the parity string. Code holding the
            // object as a FileDescriptor still reaches the base property, which is why the
            // signature descriptor's Url holds PatchUrl.
            get
            {
                try
                {
                    return url;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// URL archive
        /// </summary>
        public string ArchiveUrl
        {
            get
            {
                try
                {
                    return archiveUrl;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        /// <summary>
        /// URL patch
        /// </summary>
        public string PatchUrl
        {
            get
            {
                try
                {
                    return patchUrl;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }

        /// <summary>
        /// Relative path
        /// </summary>
        public string NormalizedPath
        {
            get
            {
                try
                {
                    return normalizedPath;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }

        /// <summary>
        /// Relative path with operating root
        /// </summary>
        public string OperatingRelativePath
        {
            get
            {
                try
                {
                    // Despite the name, this includes the file name: it is owner.GameDirectory
                    // joined by JF.A with normalizedFilePath.
                    return JF.A(owner.GameDirectory,normalizedFilePath);
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        /// <summary>
        /// Locally Relative Path with logging Root
        /// </summary>
        public string RecordingArchivePath
        {
            get
            {
                try
                {
                    // Uses the base ArchivePath, which comes from absolutePath, under
                    // owner.ConvertedText.
                    return JF.A(owner.ConvertedText,ArchivePath);
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// Locally Absolute path with recording root
        /// </summary>
        public string RecordingNormalizedArchivePath
        {
            get
            {
                try
                {
                    // This is the normalized counterpart of RecordingArchivePath, and
                    // GetOutgoingPath returns it when SeparateInstall is set.
                    return JF.A(owner.ConvertedText,normalizedArchivePath);
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// Absolute path with operating root
        /// </summary>
        public string OperatingAbsolutePath
        {
            get
            {
                try
                {
                    // Built from the raw relativePath and fileName with a backslash and no
                    // normalization, so it can differ from OperatingRelativePath for "@"
                    // directories.
                    return ZF.A(owner.GameDirectory,relativePath,"\\",fileName);
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// name only
        /// </summary>
        public string CompressedOSPath
        {
            get
            {
                try
                {
                    // Returns the shortName constructor argument unchanged.
                    return name;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// Relative path of file
        /// </summary>
        public string NameDirectory
        {
            get
            {
                try
                {
                    // Holds WG.A of shortName, computed in the constructor.
                    return nameDirectory;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// Bypasses AssetsName Validation
        /// </summary>
        public bool BypassValidation
        {
            get
            {
                try
                {
                    return bypassValidation;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
  
        /// <summary>
        /// Patch download size
        /// </summary>
        public long PatchSize
        {
            get
            {
                try
                {
                    return patchSize;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    patchSize = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        public long ArchiveSize
        {
            get
            {
                try
                {
                    return archiveSize;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }

        private long downloadedBytes;

        /// <summary>
        /// Bytes received so far by the running download (progress)
        /// </summary>
        public long DownloadedBytes
        {
            get
            {
                try
                {
                    return downloadedBytes;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // A plain store with no range check; whatever code drives the download writes
                    // its progress here.
                    downloadedBytes = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        //----------------------------------------------------------
        /// pending properties
        ///----------------------------------
        /// <summary>
        /// Download times and accumulated size: [0]Archive [1] Patch [2] Recommended option.
        /// With this information it is possible to know which is the most appropriate option to download the file, where 
        /// the latency of a patch weighs more than the bandwidth consumed if its size is not so large;
        /// the latency of file removal requires almost always a negligible download.
        /// </summary>
        public long[] PartSizes
        {
            get
            {
                try
                {
                    return downloadTimes;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // Replacing the array changes the array that later GetDownloadTimes calls
                    // write into and return.
                    downloadTimes = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }

        /// <summary>
        /// Expected file size
        /// </summary>
        public long ExpectedSize
        {
            get
            {
                try
                {
                    return expectedSize;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        public FileDescriptor CopySource
        {
            get
            {
                try
                {
                    return reference;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // Also written directly through the field by GetDownloadTimes, which clears it
                    // at the start of every call and after passing it to the delta tool.
                    reference = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// This method is used to indicate to Main Thread methods (like Get Download Times)
        /// who's done with a multithreading complete operation.
        /// </summary>
        /// <param name="fix">Uses parameter to define the operating thread</param>

        public bool SetState(UpdateCacheEntry state, bool fix)
        {
            try
            {
                // fix selects the slot VD.A(51192), otherwise the slot VD.A(51196) is used. The
                // returned boolean does not depend on which slot was written.
                if(fix)
                    ThreadStates[VD.A(51192)] = state;
                else
                    ThreadStates[VD.A(51196)] = state;
                
                return VD.A(51200) != 0;
            }
            catch (Exception ex){QE.B(ex,this,state,fix);throw;}
        }
        
        /// <summary>
        /// This function is used to get the thread operating state
        /// </summary>
        /// <returns>Thread state</returns>
        public UpdateCacheEntry GetState()
        {
            try
            {
                // The slot is chosen by owner.SeparateInstall, not by a parameter. A slot that was
                // never written is null, and GetDownloadTimes checks for that before reading any
                // field.
                return owner.SeparateInstall? ThreadStates[VD.A(51204)]:ThreadStates[VD.A(51208)];
            }
            catch (Exception ex){QE.A(ex,this);throw;}
        }
        public UpdateCacheEntry[] ThreadStates
        {
            get
            {
                try
                {
                    return threadStates;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // Replacing the array discards both stored states, and later SetState and
                    // GetState calls use the new array.
                    threadStates = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// Contains subfiles of the archive
        /// </summary>
        public List<FileDescriptor> SubFiles
        {
            get
            {
                try
                {
                    // Callers get the live list, so adds made here skip the lock that AddSubFile
                    // takes.
                    return subFiles;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        //--------------------------------------------------------
        /// pending methods
        ///------------------------------------
        /// <summary>
        /// This method is used to get an absolute path external to the project
        /// </summary>
        /// <returns>Absolute path</returns>
        public string GetExternalAbsolutePath()
        {
            try
            {
                // This is the local file that GetDownloadTimes checks, hashes, registers and
                // copies into: the normalized path under SeparateInstall, otherwise the base
                // absolutePath, under owner.GameDirectory.
                return owner.SeparateInstall? JF.A(owner.GameDirectory,normalizedFilePath):JF.A(owner.GameDirectory,absolutePath);
            }
            catch (Exception ex){QE.A(ex,this);throw;}
        }

        /// <summary>
        /// This method is used to obtain a outgoing relative path
        /// </summary>
        /// <returns>Relative Path</returns>
        public string GetExternalRelativePath()
        {
            try
            {
                // GetDownloadTimes uses this directory to create the destination folder before
                // copying a subfile into it.
                return owner.SeparateInstall? JF.A(owner.GameDirectory,normalizedPath):JF.A(owner.GameDirectory,relativePath);
            }
            catch (Exception ex){QE.A(ex,this);throw;}
        }
        
        /// <summary>
        /// This method is used to obtain a outgoing relative path with reference to the operating root
        /// </summary>
        /// <returns>Relative Path</returns>
        public string GetOutgoingPath()
        {
            try
            {
                // This archive path under owner.ConvertedText is the outgoing path passed to
                // UpdateCache.RegisterSyncedFile.
                return owner.SeparateInstall? JF.A(owner.ConvertedText,normalizedArchivePath):JF.A(owner.ConvertedText,archivePath);
            }
            catch (Exception ex){QE.A(ex,this);throw;}
        }

        /// <summary>
        /// This method is used to add elements to the archive descriptor
        /// </summary>
        /// <param name="file"></param>
        public bool AddSubFile(FileDescriptor file)
        {
            // Adds to the list while holding this descriptor's own SyncObject, because List<T> is
            // not safe for concurrent adds. sync keeps the locked object so that finally exits the
            // same one even if SyncObject is replaced meanwhile.
            object sync = null;
            
            bool lockTaken = false;
            try
            {
                sync = SyncObject;
                lockTaken = VD.A(51212) != 0;
                // Monitor.Enter with a ref flag requires the flag to be false on entry. It sets
                // the flag only once the lock is held, so finally releases the lock only when it
                // was actually taken.
                Monitor.Enter(sync, ref lockTaken);
                subFiles.Add(file);
                return VD.A(51216) != 0;
            }
            catch (Exception ex){QE.F(ex,this,file,sync,lockTaken);throw;}

            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(sync);
                }
            }
        }

        /// <summary>
        /// This method checks the file timestamps against a recorded fingerprint
        /// </summary>
        /// <param name="value">Recorded fingerprint</param>
        /// <returns></returns>
        public bool CheckIntegrity(string value)
        {
            // Builds a fingerprint from the file's FileInfo: two DateTime values read with FL.A
            // and EL.A are turned into strings, joined with JF.A, and hashed by
            // owner.ComputeStringMD5. This is the same recipe GetDownloadTimes registers, so a
            // fingerprint recorded there can be checked here.
            FileInfo fileInfo = null;
            DateTime date = default(DateTime);
            try
            {
                fileInfo = JI.A(this.GetExternalAbsolutePath());
                date = FL.A(fileInfo);
                string created = DL.A(ref date);
                date = EL.A(fileInfo);
                // The comparison mode comes from VD.A(51220), and each outcome returns a
                // VD.A-derived boolean.
                if(TH.A(owner.ComputeStringMD5(JF.A(created,DL.A(ref date))),value, (StringComparison)VD.A(51220)))
                    return VD.A(51224) != 0;
                else
                    return VD.A(51228) != 0;
            }
            catch (Exception ex){QE.F(ex,this,value,fileInfo,date);throw;}
        }

        /// <summary>
        /// Plans how this file will be obtained. It fills downloadTimes and sets the NeedsDownload,
        /// NeedsUpdate and NeedsCopy flags, the reference and the shared counters, then returns the
        /// same downloadTimes array.
        /// </summary>
        public long[] GetDownloadTimes()
        {
            bool needsUpdate = false;
            string localHash = null;
            FileInfo localFile = null;
            DateTime date = default(DateTime);
            string newHash = null;
            FileInfo newFile = null, archive = null;
            int index = 0;
            object sync = null;
            bool lockTaken = false;
            long[] result = null;
            int copyIndex = 0;
            object copySync = null;
            bool copyLockTaken = false;
            FileInfo deltaArchive = null;
            int deltaIndex = 0;
            object deltaSync = null;
            bool deltaLockTaken = false;
            long requiredSpace = 0;
            FileDescriptor signature = null;
            ProcessStartInfo startInfo = null;
            Process deltaBuilder = null;
            int attempt = 0, attempts = 0;
            // All locals are declared before the try so that the catch can pass their current
            // values to QE.A.
            try
            {
                // Resets per-call state: needsUpdate, the reference and two slots of
                // downloadTimes. recreateReference, replaceAuthorized and patchEnabled keep their
                // values from earlier calls.
                needsUpdate = VD.A(51232) != 0;
                reference = QAB.A;
                downloadTimes[VD.A(51236)] = VD.A(51240);
                downloadTimes[VD.A(51244)] = VD.A(51248);

                // This branch is taken when FF.A reports true for the local path. The else branch
                // handles the case where it does not and looks for a copy among the subfiles.
                if(FF.A(GetExternalAbsolutePath()))
                {
                    if(GetState() != null)
                    {
                        // A matching fingerprint means the cached Size and Md5 describe the
                        // current file, so they are compared with the expected values without
                        // rehashing the file.
                        if(fingerprint == GetState().Fingerprint)
                        {
                            if(expectedSize != GetState().Size || hash != GetState().Md5)
                                needsUpdate = VD.A(51252) != 0;
                        }
                        else
                        {
                            // The fingerprint differs, so the stored fileSize is compared first. A
                            // size mismatch marks an update without the cost of an MD5.
                            if(expectedSize != fileSize)
                            {
                                needsUpdate = VD.A(51256) != 0;
                            }
                            else
                            {
                                // Waits, calling UF.A, while owner.RunningJobs read with BM.A is
                                // above MaxRunningJobs minus a constant. XF.A and the later DG.A
                                // on the same counter surround the hashing, which limits how many
                                // instances hash at once.
                                while(BM.A(ref owner.RunningJobs) > owner.MaxRunningJobs - VD.A(51264))
                                    UF.A(VD.A(51260));
                                XF.A(ref owner.RunningJobs);
                                localHash = owner.ComputeBinaryMD5(GetExternalAbsolutePath());
                                // A hash mismatch marks an update, but the file is still
                                // registered below with its actual local hash, so the cache
                                // records the file as it is now.
                                if(hash != localHash)
                                    needsUpdate = VD.A(51268) != 0;
                                localFile = JI.A(GetExternalAbsolutePath());
                                UpdateCache register = owner.UpdateCache;
                                string path = GetExternalAbsolutePath();
                                string outgoing = GetOutgoingPath();
                                long length = II.B(localFile);
                                date = FL.A(localFile);
                                string created = DL.A(ref date);
                                date = EL.A(localFile);
                                // The fingerprint passed here uses the same recipe as
                                // CheckIntegrity, from the file's FL.A and EL.A dates.
                                register.RegisterSyncedFile(path, outgoing, length, owner.ComputeStringMD5(JF.A(created, DL.A(ref date))), localHash, this);
                                DG.A(ref owner.RunningJobs);
                            }
                        }
                    }
                    else
                    {
                        // Without a cached state, this is the same size test and hash-and-register
                        // sequence as above.
                        if(expectedSize != fileSize)
                        {
                            needsUpdate = VD.A(51272) != 0;
                        }
                        else
                        {
                            while(BM.A(ref owner.RunningJobs) > owner.MaxRunningJobs - VD.A(51280))
                                UF.A(VD.A(51276));
                            XF.A(ref owner.RunningJobs);
                            newHash = owner.ComputeBinaryMD5(GetExternalAbsolutePath());
                            if(hash != newHash)
                                needsUpdate = VD.A(51284) != 0;
                            newFile = JI.A(GetExternalAbsolutePath());
                            UpdateCache register = owner.UpdateCache;
                            string path = GetExternalAbsolutePath();
                            string outgoing = GetOutgoingPath();
                            long length = II.B(newFile);
                            date = FL.A(newFile);
                            string created = DL.A(ref date);
                            date = EL.A(newFile);
                            register.RegisterSyncedFile(path, outgoing, length, owner.ComputeStringMD5(JF.A(created, DL.A(ref date))), newHash, this);
                            DG.A(ref owner.RunningJobs);
                        }
                    }
                }
                else
                {
                    // Scans the subfiles for one whose length equals expectedSize and whose MD5
                    // equals hash. Each subfile's SyncObject is held while it is read, so other
                    // threads using the same subfile wait.
                    for(index = VD.A(51288); index < subFiles.Count; index += VD.A(51312))
                    {
                        if(FF.A(subFiles[index].AbsolutePath))
                        {
                            sync = subFiles[index].SyncObject;
                            lockTaken = VD.A(51292) != 0;
                            try
                            {
                                Monitor.Enter(sync, ref lockTaken);
                                archive = JI.A(subFiles[index].AbsolutePath);
                                if(II.B(archive) == expectedSize)
                                {
                                    while(BM.A(ref owner.RunningJobs) > owner.MaxRunningJobs - VD.A(51300))
                                        UF.A(VD.A(51296));
                                    XF.A(ref owner.RunningJobs);
                                    if(owner.ComputeBinaryMD5(subFiles[index].AbsolutePath) == hash)
                                    {
                                        // An identical subfile is found. It becomes the copy
                                        // source, expectedSize is recorded, NeedsCopy is set and
                                        // PlannedFiles is updated. DG.A runs before the early
                                        // return, and finally releases the lock.
                                        reference = subFiles[index];
                                        downloadTimes[VD.A(51304)] = expectedSize;

                                        recreateReference = VD.A(51308) != 0;
                                        PK.A(ref owner.PlannedFiles);
                                        DG.A(ref owner.RunningJobs);
                                        result = downloadTimes;
                                        return result;
                                    }
                                    DG.A(ref owner.RunningJobs);
                                }
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(sync);
                                }
                            }
                        }
                    }
                    // Without a copy source, and when delta updates are on and expectedSize lies
                    // in the VD.A range, the first subfile whose length lies in another range
                    // becomes the base for a delta.
                    if(!recreateReference)
                    {
                        if(owner.CurrentConfig.UseDeltaUpdate && expectedSize > VD.A(51316) && expectedSize < VD.A(51320))
                        {
                            if(subFiles.Count > VD.A(51324))
                            {
                                for(copyIndex = VD.A(51328); copyIndex < subFiles.Count; copyIndex += VD.A(51348))
                                {
                                    if(FF.A(subFiles[copyIndex].AbsolutePath))
                                    {
                                        copySync = subFiles[copyIndex].SyncObject;
                                        copyLockTaken = VD.A(51332) != 0;
                                        try
                                        {
                                            Monitor.Enter(copySync, ref copyLockTaken);
                                            archive = JI.A(subFiles[copyIndex].AbsolutePath);
                                            if(II.B(archive) < VD.A(51336) && II.B(archive) > VD.A(51340))
                                            {
                                                needsUpdate = VD.A(51344) != 0;
                                                // While owner.CalculatingSizes is set, the subfile
                                                // is only remembered as the reference. Otherwise the
                                                // destination folder is created if HI.A says it is
                                                // missing, and the subfile is copied to the local
                                                // path.
                                                if(owner.CalculatingSizes)
                                                {
                                                    reference = subFiles[copyIndex];
                                                }
                                                else
                                                {
                                                    if(!HI.A(GetExternalRelativePath()))
                                                        GI.A(GetExternalRelativePath());
                                                    // File.Copy without the overwrite argument throws
                                                    // IOException if the destination already exists.
                                                    File.Copy(subFiles[copyIndex].AbsolutePath,GetExternalAbsolutePath());
                                                }
                                                // WW.A receives the subfile list, and the loop stops
                                                // at the first usable subfile.
                                                WW.A(subFiles);
                                                break;
                                            }
                                        }
                                        finally
                                        {
                                            if (copyLockTaken)
                                            {
                                                Monitor.Exit(copySync);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // No delta base was found. Below the VD.A(51352) size the file's own
                    // expectedSize is recorded, otherwise archiveSize. NeedsDownload is set and
                    // the method returns.
                    if(!needsUpdate)
                    {
                        if(expectedSize < VD.A(51352))
                            downloadTimes[VD.A(51356)] = expectedSize;
                        else
                            downloadTimes[VD.A(51360)] = archiveSize;

                        replaceAuthorized = VD.A(51364) != 0;
                        PK.A(ref owner.PlannedFiles);
                        return downloadTimes;
                    }
                }
                if(needsUpdate)
                {
                    // Repeats the identical-subfile scan, which matters when a local file existed
                    // but differed; a hit returns early with NeedsCopy as above.
                    for(deltaIndex = VD.A(51368); deltaIndex < subFiles.Count; deltaIndex += VD.A(51392))
                    {
                        if(FF.A(subFiles[deltaIndex].AbsolutePath))
                        {
                            deltaSync = subFiles[deltaIndex].SyncObject;
                            deltaLockTaken = VD.A(51372) != 0;
                            try
                            {
                                Monitor.Enter(deltaSync, ref deltaLockTaken);
                                deltaArchive = JI.A(subFiles[deltaIndex].AbsolutePath);
                                if(II.B(deltaArchive) == expectedSize)
                                {
                                    while(BM.A(ref owner.RunningJobs) > owner.MaxRunningJobs - VD.A(51380))
                                        UF.A(VD.A(51376));
                                    XF.A(ref owner.RunningJobs);
                                    if(owner.ComputeBinaryMD5(subFiles[deltaIndex].AbsolutePath) == hash)
                                    {
                                        reference = subFiles[deltaIndex];
                                        downloadTimes[VD.A(51384)] = expectedSize;

                                        recreateReference = VD.A(51388) != 0;
                                        PK.A(ref owner.PlannedFiles);
                                        DG.A(ref owner.RunningJobs);
                                        result = downloadTimes;
                                        return result;
                                    }
                                    DG.A(ref owner.RunningJobs);
                                }
                            }
                            finally
                            {
                                if (deltaLockTaken)
                                {
                                    Monitor.Exit(deltaSync);
                                }
                            }
                        }
                    }
                    //Actualizacion delta
                    if(owner.CurrentConfig.UseDeltaUpdate && expectedSize > VD.A(51396) && expectedSize < VD.A(51400))
                    {
                        // Delta route: NeedsUpdate is set and PlannedFiles updated. The method
                        // then waits for a free download slot against
                        // owner.CurrentConfig.ThreadCount before taking one with XF.A.
                        patchEnabled = VD.A(51404) != 0;
                        PK.A(ref owner.PlannedFiles);
                        while(BM.A(ref owner.RunningDownloads) > owner.CurrentConfig.ThreadCount - VD.A(51412))
                            UF.A(VD.A(51408));
                        XF.A(ref owner.RunningDownloads);
                        //Usar espacio equivalente a la mitad del archivo de parche
                        requiredSpace = ExpectedSize / VD.A(51416) + VD.A(51420);
                        // The memory reserved grows with ExpectedSize but is capped at
                        // VD.A(51428). The loop below waits until WI.A of
                        // owner.AvailableMemoryCounter reaches that amount.
                        if(requiredSpace >= VD.A(51424))
                            requiredSpace = VD.A(51428);

                        while(WI.A(owner.AvailableMemoryCounter) < requiredSpace)
                            UF.A(VD.A(51432));

                        // The signature is described as a plain FileDescriptor in NameDirectory,
                        // named FileName plus ".dus". Its Url, which is the parity field, carries
                        // PatchUrl for owner.DownloadFile.
                        signature = new FileDescriptor(NameDirectory, JF.A(FileName,".dus"));
                        signature.Url = PatchUrl;
                        // Each failed attempt raises signature.DownloadFailures through its
                        // clamped setter. Once the count passes VD.A(51440), XL.A is applied to
                        // RunningDownloads, a message built from owner.Texts and PatchUrl is
                        // shown, and QH.A is called.
                        for(attempt = VD.A(51436); attempt < VD.A(51476); attempt += VD.A(51472))
                        {
                            if(signature.DownloadFailures > VD.A(51440))
                            {
                                XL.A(ref owner.RunningDownloads, VD.A(51444));
                                owner.ShowMessage(YF.A(owner.Texts[VD.A(51448)], PatchUrl),(MessageBoxButtons)VD.A(51452),(MessageBoxIcon)VD.A(51456),(MessageBoxDefaultButton)VD.A(51460));
                                QH.A(VD.A(51464));
                            }
                            if(owner.DownloadFile(signature))
                                break;
                            attempts = signature.DownloadFailures;
                            signature.DownloadFailures = attempts + VD.A(51468);
                        }
                        //captura
                        startInfo = new ProcessStartInfo();
                        startInfo.FileName=GF.A("\"",owner.AppDataPath,"\\JustSyncArmA Delta Update Tool.exe\"");
                        if(reference != null)
                        {
                            startInfo.Arguments=TW.A("-GetDownloadSize -PathToOldFile={0}{1}{0} -PathToSignature={0}{2}{0}",(char)VD.A(51480), reference.AbsolutePath, signature.AbsolutePath);
                            // The reference is cleared once handed to the tool, so it is not taken
                            // for a copy source later.
                            reference = QAB.A;
                        }
                        else
                            startInfo.Arguments=TW.A("-GetDownloadSize -PathToOldFile={0}{1}{0} -PathToSignature={0}{2}{0}",(char)VD.A(51484), GetExternalAbsolutePath(), signature.AbsolutePath);
                        // UseShellExecute must be false for Process to redirect the standard
                        // streams.
                        startInfo.UseShellExecute=false;
                        startInfo.WindowStyle=(ProcessWindowStyle)VD.A(51488);
                        startInfo.CreateNoWindow=VD.A(51492) != 0;
                        startInfo.RedirectStandardError=VD.A(51496) != 0;
                        startInfo.RedirectStandardInput=VD.A(51500) != 0;
                        startInfo.RedirectStandardOutput=VD.A(51504) != 0;
                        startInfo.ErrorDialog=VD.A(51508) != 0;
                        deltaBuilder = Process.Start(startInfo);
                        deltaBuilder.BeginErrorReadLine();
                        // The handler is attached before BeginOutputReadLine so that no output
                        // line arrives without a listener.
                        deltaBuilder.OutputDataReceived += new DataReceivedEventHandler(OnOutputDataReceived);
                        deltaBuilder.BeginOutputReadLine();
                        // Spins until CaptureReply, running on another thread, stores a nonzero
                        // patchSize from the tool's output.
                        while(BM.A(ref patchSize) == 0L)
                            UF.A(VD.A(51512));
                        deltaBuilder.WaitForExit();
                        deltaBuilder.Dispose();
                        // The download slot taken with XF.A is given back with DG.A once the tool
                        // has exited.
                        DG.A(ref owner.RunningDownloads);
                        // The archive is preferred when patchSize equals the value CaptureReply
                        // writes on "Error", or when the archive is no larger than patchSize plus
                        // a fraction of it. In that case NeedsDownload is set, patchEnabled
                        // changes and archiveSize is recorded. Otherwise patchSize is recorded.
                        if(patchSize == VD.A(51516) || archiveSize <= patchSize + patchSize / VD.A(51520))
                        {
                            replaceAuthorized = VD.A(51524) != 0;
                            patchEnabled = VD.A(51528) != 0;
                            downloadTimes[VD.A(51532)] = archiveSize;
                        }
                        else
                            downloadTimes[VD.A(51536)] = patchSize;
                    }
                    else
                    {
                        // No delta route applies, so the full download is chosen with the same
                        // size threshold used when no local file exists.
                        replaceAuthorized = VD.A(51540) != 0;
                        PK.A(ref owner.PlannedFiles);
                        if(expectedSize < VD.A(51544))
                            downloadTimes[VD.A(51548)] = expectedSize;
                        else
                            downloadTimes[VD.A(51552)] = archiveSize;
                    }
                    return downloadTimes;
                }
                // Reached when the local file matched, with the downloadTimes slots reset at the
                // start of this call.
                return downloadTimes;
            }
            catch (Exception ex)
            {
                QE.A(ex, new object[] { this, needsUpdate, localHash, localFile, date, newHash, newFile, archive, index, sync, lockTaken, result, copyIndex, copySync, copyLockTaken, deltaArchive, deltaIndex, deltaSync, deltaLockTaken, requiredSpace, signature, startInfo, deltaBuilder, attempt, attempts });
                throw;
            }
        }
        
        /// <summary>
        /// Called for each line the delta tool writes to standard output. e.Data is null when the
        /// stream closes, and those calls do nothing.
        /// </summary>
        private void CaptureReply(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if(e.Data != null)
                {
                    if(e.Data.Contains(" Bytes"))
                    {
                        char[] separators = BAB.A(VD.A(51660));
                        separators[VD.A(51664)] = (char)VD.A(51668);
                        // A line containing " Bytes" is split on the VD.A-built separators. The
                        // token at index VD.A(51672) is converted by RH.A and stored into
                        // patchSize with XL.A, which ends the wait loop in GetDownloadTimes.
                        XL.A(ref patchSize, RH.A(NF.A(e.Data, separators)[VD.A(51672)]));
                    }
                    if(e.Data.Contains("Error"))
                    {
                        // A line containing "Error" stores VD.A(51676), which GetDownloadTimes
                        // compares against to prefer the full archive.
                        XL.A(ref patchSize,VD.A(51676));
                    }
                }
            }
            catch (Exception ex){QE.B(ex,this,sender,e);throw;}
        }
        /// <summary>
        /// Registered on the delta tool's OutputDataReceived event, which fires on a thread other
        /// than the one waiting in GetDownloadTimes; it passes each line on to CaptureReply.
        /// </summary>
        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                CaptureReply(sender, e);
            }
            catch (Exception ex){QE.B(ex,this,sender,e);throw;}
        }
    }
}
