using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Collections;
using System.Threading;
using System.Collections.Generic;

namespace SybeVan.ImageManager
{
    #region HeaderExtraction

    #region FileStructs

    public class SB_FILE_HEADER
    {
        /**
         * @brief The file name
         */
        public string FileName;

        /**
         * @brief The file creation date and time
         */
        public DateTime CreationTime;

        /**
        * @brief The file guid
        */
        public Guid FileGuid;

        /**
         * @brief The guid of the dependent file... used for incremental filesets
         */
        public Guid DependentFileGuid;

        /**
         * @brief The volume guid used to identify the volume
         */
        public Guid VolumeGuid;

        /**
         * @brief Compression options used by the file
         */
        public uint CompressionOptions;

        /**
         * @brief Encryption options used by the file
         */
        public uint EncryptionOptions;

        /**
         * @brief Indicates if the file is the last in a spanned set
         */
        public bool LastInSpanSet;

        /**
         * @brief Is the file a base file
         */
        private bool isBase = false;
        public bool IsBase
        {
            get { return isBase; }
            set { isBase = value; }
        }
    }
    #endregion
    #endregion

    internal class ImageFile
    {
        #region NativeMethods

        [DllImport("sbimageapi.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int SBImageFileGetInfo(
            string filePath,
            IntPtr pInfo);

        #endregion
        #region ErrorCodes

        private const int ERROR_SUCCESS = 0;
        private const int ERROR_FILE_NOT_FOUND = -2;
        private const int ERROR_SHARING_VIOLATION = -32;
        private const int ERROR_CORRUPT_FILE = -1392;
        #endregion
        private const int LogHeaderSize = 78;
        static readonly int ReadHeaderDelay = 1000;

        // Dictionary of bad files, with arrays of names inside each bad file
        private static Dictionary<string, ArrayList> badFiles = new Dictionary<string, ArrayList>();

        /// <summary>
        /// Reads the header from the specified file.
        /// </summary>
        /// <param name="path">Path to file</param>
        /// <param name="dirWatch">Directory watch the file belongs to</param>
        /// <returns>The header, or null if it could not be read</returns>
        public static SB_FILE_HEADER ReadHeader(string path, DirectoryWatch dirWatch)
        {
            SB_FILE_HEADER fileHeader = null;
            IntPtr pInfo = IntPtr.Zero;
            try
            {
                pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SB_IMAGE_INFO)));

                // keep trying in case file is temporarily locked
                while (!dirWatch.stop)
                {
                    int err = SBImageFileGetInfo(path, pInfo);
                    if (err == ERROR_SUCCESS)
                    {
                        SB_IMAGE_INFO info = (SB_IMAGE_INFO)Marshal.PtrToStructure(pInfo, typeof(SB_IMAGE_INFO));
                        fileHeader = new SB_FILE_HEADER();

                        fileHeader.FileName = System.IO.Path.GetFileName(path);
                        fileHeader.CreationTime = DateTime.FromFileTime((long)info.CreationTime);
                        fileHeader.FileGuid = info.FileGuid;
                        fileHeader.DependentFileGuid = info.DependentFileGuid;
                        fileHeader.VolumeGuid = info.FileSetGuid;
                        fileHeader.CompressionOptions = info.CompressionOptions;
                        fileHeader.EncryptionOptions = info.EncryptionOptions;

                        fileHeader.IsBase =
                            info.DependentFileGuid == Guid.Empty &&
                            info.FileGuid != Guid.Empty &&
                            !path.EndsWith(DirectoryWatch.IncrementalExt, true, System.Globalization.CultureInfo.InvariantCulture);

                        fileHeader.LastInSpanSet = (info.IsLastInSpanSet != 0);

                        break;
                    }
                    else if (err == ERROR_FILE_NOT_FOUND)
                    {
                        dirWatch.log.Write(String.Format("ReadHeader file not found: {0}", path), true);
                        break;
                    }
                    else if (err == ERROR_SHARING_VIOLATION)
                    {
                        Thread.Sleep(ReadHeaderDelay);
                    }
                    else
                    {
                        dirWatch.log.Write(String.Format("ReadHeader error: {0} {1}", err, path), true);
                        if (err == ERROR_CORRUPT_FILE)
                        {
                            // The file header is corrupt, assume the whole file is corrupt
                            WriteBadFile(dirWatch.WatchPath, System.IO.Path.GetFileName(path));
                        }
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                dirWatch.log.WriteException(String.Format("ReadHeader Exception: {0} {1}", path, e.Message));
            }
            finally
            {
                if (pInfo != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInfo);
                }
            }

            return fileHeader;
        }

        public static void WriteMD5File(string md5, string fullPath, string comment)
        {
            if (String.IsNullOrEmpty(md5) || String.IsNullOrEmpty(fullPath))
            {
                return;
            }

            string filepath = Path.ChangeExtension(fullPath, DirectoryWatch.MD5FileExt);

            // Use a UTF8Encoding that does not write the BOM
            //  and throws an exception for invalid byte sequences
            UTF8Encoding encoding = new UTF8Encoding(false, true);
            using (StreamWriter sw = new StreamWriter(filepath, false, encoding))
            {
                if (!String.IsNullOrEmpty(comment))
                {
                    sw.Write(String.Format("{0}\r\n", comment));
                }

                sw.Write(String.Format("{0} *{1}\r\n", md5.Remove(0, md5.IndexOf(':') + 1), Path.GetFileName(fullPath)));
            }

        }

        // Check if the log has already been written, so we can avoid reading it all in again
        public static bool DoesBadLogExist(string path, string fileName)
        {
            // Get the log file name
            int i;
            if (fileName.ToLower().IndexOf(DirectoryWatch.IncrementalExt) > 0)
            {
                if ((i = fileName.ToLower().IndexOf("-d")) > 0 || (i = fileName.ToLower().IndexOf("-i")) > 0)
                {
                    fileName = fileName.Substring(0, i) + DirectoryWatch.BadFileExt;
                }
            }
            else
            {
                fileName = fileName.Replace(Path.GetExtension(fileName), DirectoryWatch.BadFileExt);
            }
            
            path = Path.Combine(path, fileName);
            bool ret = File.Exists(path);
            if (!ret)
            {
                badFiles.Remove(path);
            }
            return ret;
        }


        /// <summary>
        /// Records the specified bad file in the bad log of its image set
        /// </summary>
        /// <param name="path">Directory holding the bad log</param>
        /// <param name="badFile">Name of the bad file</param>
        public static void WriteBadFile(string path, string badFile)
        {
            // Get the log file name
            string logFileName = null;

            ArrayList badList = null;   // the existing list of bad files in a log, if applicable
            int arraySuccess = -1;  // the index where the bad file was added in the array list (-1 if no change was made)

            // WriteBadFile is based on the name of the log file which depends on full/diff/inc
            if (badFile.ToLower().IndexOf(DirectoryWatch.IncrementalExt) > 0)
            {
                int i;
                if ((i = badFile.ToLower().IndexOf("-d")) > 0 || (i = badFile.ToLower().IndexOf("-i")) > 0)
                {
                    logFileName = badFile.Substring(0, i) + DirectoryWatch.BadFileExt;
                }
            }
            // a full image, or an incremental named without -d or -i
            if (null == logFileName)
            {
                logFileName = badFile.Replace(Path.GetExtension(badFile), DirectoryWatch.BadFileExt);
            }

            path = Path.Combine(path, logFileName);

            if (!File.Exists(path))
            {
                UnicodeEncoding encoding = new UnicodeEncoding(false, false);       // Utf-16, Little-endian, no BOM
                using (StreamWriter sw = new StreamWriter(path, false, encoding))
                {
                    sw.WriteLine("              78");
                    sw.WriteLine("ShadowProtect agent log file. Version 2.");
                    sw.WriteLine();
                    sw.WriteLine();
                    sw.WriteLine("              78");
                    sw.Close();
                }
                badFiles.Remove(path);
                badList = new ArrayList();
                arraySuccess = badList.Add(badFile);
                badFiles.Add(path, badList);
            }
            else
            {
                // Read in bad file list and see if this file is already in there.
                if (!badFiles.ContainsKey(path))
                {
                    badList = new ArrayList();
                    using (StreamReader sr = new StreamReader(path, Encoding.Unicode))
                    {
                        char[] header = new char[LogHeaderSize];
                        sr.ReadBlock(header, 0, LogHeaderSize);

                        string line = sr.ReadLine();
                        while (line != null)
                        {
                            // Reconstruct names with spaces properly
                            string[] words = line.Split(' ');
                            if (words.Length > 5)
                            {
                                StringBuilder sb = new StringBuilder(words[4]);
                                for (int i = 5; i < words.Length; i++)
                                {
                                    sb.AppendFormat(" {0}", words[i]);
                                }
                                badList.Add(sb.ToString());
                            }
                            else if (words.Length == 5)
                            {
                                // Only single-word file names
                                badList.Add(words[4]);
                            }
                            line = sr.ReadLine();
                        }
                        sr.Close();
                    }
                    badFiles.Add(path, badList);
                }
                else
                {
                    badFiles.TryGetValue(path, out badList);
                }

                // don't write it in twice
                if (badList != null && !badList.Contains(badFile))
                {
                    arraySuccess = badList.Add(badFile);
                }
            }

            // write it out
            if (arraySuccess != -1)
            {
                using (StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.Unicode))
                {
                    sw.WriteLine(String.Format("{0} imagemgr 501 {1}", DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"), badFile));
                    sw.Close();
                }
            }
        }
    }
}
