/*
 * Holds the record for one file: a relative directory and file name, the absolute and archive
 * paths derived from them at construction, and the file's size, MD5 string, parity string, a
 * bounded counter and a lock object. The paths are fixed once the constructor runs; Md5, Url,
 * FileSize, DownloadFailures and SyncObject can change afterwards. Every accessor wraps its body
 * in try/catch, passes the exception and this instance (plus the incoming value for setters) to
 * QE, and rethrows, so callers still see the original exception. Delete and ComputeSignatures hand
 * their work to JH.A and FG.A. FileDescriptorInt derives from this class, and its GetDownloadTimes
 * builds plain instances of it to describe downloaded signature files.
 */
using System;

namespace A
{
    internal class FileDescriptor
    {
        /// <summary>
        /// archivePath is derived from absolutePath, not from relativePath, and parity is the value
        /// that the Url property reads and writes.
        /// </summary>
        protected string relativePath, absolutePath, fileName, md5, parity, archivePath;
        protected long fileSize;
        /// <summary>
        /// Backs DownloadFailures; its setter keeps the value between the bounds given by VD.A.
        /// </summary>
        protected int publishAuthorization;
        /// <summary>
        /// Lock object for this descriptor. FileDescriptorInt.AddSubFile locks its own SyncObject,
        /// and GetDownloadTimes locks the SyncObject of each subfile while it reads that file.
        /// </summary>
        private object syncObject;
        /// <summary>
        /// The order matters: absolutePath must be set before archivePath, because archivePath is
        /// computed from it.
        /// </summary>
        internal FileDescriptor(string path, string file)
        {
            relativePath = path;
            fileName = file;
            // GF.A receives the directory, a backslash and the file name, in that order.
            absolutePath = GF.A(path,"\\",file);
            archivePath = YE.A(absolutePath,ZE.A());
            // md5 and parity both start from MAB.A and keep that value until a setter replaces it.
            md5 = MAB.A;
            parity = MAB.A;
            fileSize = VD.A(51172);
            publishAuthorization = VD.A(51176);
            // Each instance gets its own lock unless the SyncObject setter replaces it.
            syncObject = new object();
        }
        
        //---------------------------------------------------------
        /// customizable properties 
        //-------------------------------------------------------
        
        /// <summary>
        /// Relative path
        /// </summary>
        public string RelativePath
        {
            get
            {
                try
                {
                    return relativePath;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        
        /// <summary>
        /// File name
        /// </summary>
        public string FileName
        {
            get
            {
                try
                {
                    return fileName;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        /// <summary>
        /// MD5
        /// </summary>
        public string Md5
        {
            get
            {
                try
                {
                    return md5;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // The new value is stored only when its length equals VD.A(51144). Any other
                    // length leaves the previous MD5 in place without an error. A null value
                    // throws on value.Length, and that exception is logged and rethrown.
                    if(value.Length == VD.A(51144))md5 = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        /// <summary>
        /// Parity fingerprint
        /// </summary>
        public string Url
        {
            // This getter returns the parity string, not a web address. GetDownloadTimes stores a
            // patch URL here for the signature descriptors it downloads.
            get
            {
                try
                {
                    return parity;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // Unlike Md5, this setter does no length check.
                    parity = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        //--------------------------------------------------
        /// non customizable properties
        //------------------------------------------
        /// <summary>
        /// Absolute path
        /// </summary>
        public string AbsolutePath
        {
            get
            {
                try
                {
                    return absolutePath;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }
        /// <summary>
        /// Relative path with archive extension
        /// </summary>
        public string ArchivePath
        {
            get
            {
                try
                {
                    return archivePath;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
        }

        /// <summary>
        /// File size
        /// </summary>
        public long FileSize
        {
            get
            {
                try
                {
                    return fileSize;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // No range check is made, so callers may store any long, including negatives.
                    fileSize = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        /// <summary>
        /// Publishing authorization
        /// </summary>
        public int DownloadFailures
        {
            get
            {
                try
                {
                    return publishAuthorization;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // The value is stored first and then clamped. Both checks test the incoming
                    // value: above VD.A(51148) it becomes VD.A(51152), and below VD.A(51156) it
                    // becomes VD.A(51160). GetDownloadTimes increments this counter after each
                    // failed download attempt, so the clamp bounds how high the count can go.
                    publishAuthorization = value;
                    if(value > VD.A(51148))
                        publishAuthorization = VD.A(51152);
                    
                    if(value < VD.A(51156))
                        publishAuthorization = VD.A(51160);
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        /// <summary>
        /// Synchronization object
        /// </summary>
        public object SyncObject
        {
            get
            {
                try
                {
                    return syncObject;
                }
                catch (Exception ex){QE.A(ex,this);throw;}
            }
            
            set
            {
                try
                {
                    // Code that locks on SyncObject reads it at the moment it locks, so a
                    // replacement only affects later locks. AddSubFile keeps its own copy so that
                    // it releases the same object it entered.
                    syncObject = value;
                }
                catch (Exception ex){QE.E(ex,this,value);throw;}
            }
        }
        
        /// <summary>
        /// This method verifies the existence of the physical file
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // The result does not report a deletion. It is one of two VD.A-derived booleans,
            // chosen by whether JH.A(absolutePath) returned or threw.
            bool exists = false;
            try
            {
                // The inner catch swallows any exception from JH.A and picks the other value.
                // Because of this, the outer catch only logs failures that happen outside that
                // call.
                try
                {
                    JH.A(absolutePath);
                    exists = VD.A(51164) != 0;
                }
                catch{exists = VD.A(51168) != 0;}
                
                return exists;
            }
            catch (Exception ex){QE.E(ex,this,exists);throw;}
        }
    
        
        /// <summary>
        /// This method is used to obtain the parity and cryptographic signatures
        /// </summary>
        public void ComputeSignatures()
        {
            try
            {
                // The whole descriptor is passed to FG.A, which can then reach its paths and
                // setters.
                FG.A(this);
            }
            catch (Exception ex){QE.A(ex,this);throw;}
        }
    }
}
