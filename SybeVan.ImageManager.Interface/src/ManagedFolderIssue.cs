using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class ManagedFolderIssue
    {
        public enum Warning
        {
            RetentionFailing = 0,
            VolumeAlmostFull = 1,
            BackupStoreHasImages = 2,
            Inactivity = 3,
            ReplicationFailed = 19 // Replication failure is not technically an "issue" with a managed folder,
                                   // but since issues tied to folders are what we have implemented in the agent,
                                   // it is reported this way. The alternative would be building a whole new
                                   // reporting system in the agent.
        }

        private DateTime m_timestamp;

        public ManagedFolderIssue()
        {
            
        }

        public ManagedFolderIssue(Guid folderId, Warning warningCode, string reason) :
            this(folderId, (int)warningCode, System.DateTime.Now, reason)
        {}

        public ManagedFolderIssue(Guid folderId, int code, DateTime timestamp, string reason) : this()
        {
            FolderId = folderId;
            Code = code;
            Timestamp = timestamp;
            Reason = reason;
        }

        [DataMember]
        public Guid FolderId { get; set; }

        [DataMember]
        public int Code { get; set; }

        [DataMember]
        public DateTime Timestamp
        {
            get { return m_timestamp.fixJsonSerialization(); }
            set { m_timestamp = value; }
        }

        [DataMember]
        public string Reason { get; set; }

        
    }
}
