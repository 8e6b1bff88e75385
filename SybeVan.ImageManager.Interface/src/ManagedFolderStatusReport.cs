/*
 * Serializable status of one managed folder, stamped with local creation time: path, id, state
 * text, and reports for its replication targets and HSR jobs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class ManagedFolderStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        [DataMember]
        public string Path;

        [DataMember]
        public Guid Id;

        [DataMember]
        public string State;

        /// <summary>
        /// Left null by the constructor until a caller assigns it.
        /// </summary>
        [DataMember]
        public List<ReplicationTargetStatusReport> TargetReports;

        [DataMember]
        public List<HSRJobStatusReport> JobReports;

        public ManagedFolderStatusReport()
        {
            CreationTime = DateTime.Now;
        } // MangedFolderStatusReport
    } // ManagedFolderStatusReport
} // SybeVan.ImageManager.Interface
