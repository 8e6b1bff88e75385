using System;
using System.Runtime.InteropServices;
using System.IO;

namespace SybeVan.ImageManager
{
    public class IImageManagerImpl : System.MarshalByRefObject, IImageManager
    {
        [DllImport("kernel32.dll", CharSet=CharSet.Auto)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Method that can be used to disable client-server lease-based lifetimes.  Infinite
        /// timeout results from returning null.
        /// </summary>
        // This method overrides the InitializeLifetimeService in the base class MarshalByRefObject,
        // which controls how long a remoted object instance is kept active before it
        // is garbage collected
        public override Object InitializeLifetimeService()
        {
            return null;
        }

        public ImageManagerPolicy[] GetPolicies()
        {
            /* From ImageManagerState.cs */
            return ImageManagerState.GetPolicies();
        }

        public void AddPolicy(ImageManagerPolicy policy)
        {
            /* From ImageManagerState.cs */
            ImageManagerState.AddDirectoryWatch(policy);
        }

        public void EditPolicy(ImageManagerPolicy policy)
        {
            /* From ImageManagerState.cs */
            ImageManagerState.EditDirectoryWatch(policy);
        }

        public void DeletePolicy(ImageManagerPolicy policy)
        {
            /* From ImageManagerState.cs */
            ImageManagerState.RemoveDirectoryWatch(policy.policyGuid);
        }

        public bool TestConnection()
        {
            return true;
        }

        public void GetPolicyFileSpaceUsage(System.Guid policyGuid,
                                            out ulong numFilesInDir,
                                            out ulong totalSizeOfAllDirFiles,
                                            out ulong totalVolumeFreeSpace,
                                            out ulong totalVolumeSize)
        {
            /* From ImageManagerState.cs */
            string dirName;
            ulong totalFreeBytes = 0;

            ImageManagerState.GetDirectoryInfo(policyGuid, out dirName,
                                               out numFilesInDir,
                                               out totalSizeOfAllDirFiles);

            // append '\' if UNC path.  Not having this extra '\'
            //  is ok if it is a local root path
            if (dirName.StartsWith(@"\\"))
            {
                dirName += @"\";
            }

            GetDiskFreeSpaceEx(dirName,
                               out totalVolumeFreeSpace,  //lpFreeBytesAvailable,
                               out totalVolumeSize,       //lpTotalNumberOfBytes,
                               out totalFreeBytes);       /*out lpTotalNumberOfFreeBytes*/
        }

        /// <summary>
        /// Returns the log for the location of the specified policy.
        /// </summary>
        /// <param name="policyGuid">Policy to get the log for</param>
        /// <param name="oldestIncludedLogDate">Oldest date to include in the log, so that prior log entries on the current day can be pruned</param>
        /// <returns>The log text, or an empty string if the policy is unknown</returns>
        public string GetPolicyLog(System.Guid policyGuid, System.DateTime oldestIncludedLogDate)
        {
            return ImageManagerState.GetLogFromDate(policyGuid, oldestIncludedLogDate);
        }

        /// <summary>
        /// Not supported; always returns an empty string.
        /// </summary>
        public string GetGlobalLog(System.DateTime oldestIncludedLogDate)
        {
            return "";
        }

        public string[] GetSubdirectories(string directory) 
        {
            if (directory == null)
                return System.Environment.GetLogicalDrives();
            else
                return System.IO.Directory.GetDirectories(directory);
        }
    }
}
