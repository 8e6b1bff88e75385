using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class AllStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>
        /// Status of agent.
        /// </summary>
        [DataMember]
        public string State;

        /// <summary>
        /// A report of folder status.
        /// </summary>
        [DataMember]
        public List<ManagedFolderStatusReport> FolderReports;

        /// <summary>
        /// Instantiate necessary objects.
        /// </summary>
        public AllStatusReport()
        {
            CreationTime = DateTime.Now;
        } // AllStatusReport
    } // AllStatusReport
} // SybeVan.ImageManager.Interface
