/*
 * Serializable report, stamped with local creation time, that collects one FolderInfoReport per
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class AllInfoReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>
        /// A report of folders and agents.
        /// </summary>
        [DataMember]
        public List<FolderInfoReport> FolderReports;

        public AllInfoReport()
        {
            CreationTime = DateTime.Now;
            // Starts empty rather than null, so callers can add folder reports straight away.
            FolderReports = new List<FolderInfoReport>();
        } // AllInfoReport
    } // AllInfoReport
} // SybeVan.ImageManager.Interface
