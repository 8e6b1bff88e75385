using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// A target of a HeadStart job: the snapshot it starts from and the file it is applied to.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HeadStartTarget
    {
        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public string DestinationPath
        {
            get { return m_destinationPath; }
            set { m_destinationPath = value; }
        }

        [DataMember]
        public string DestinationFilename
        {
            get { return m_destinationFilename; }
            set { m_destinationFilename = value; }
        }

        /// <summary>Could be null.</summary>
        [DataMember]
        public VolumeSnapshot SourceSnapshot
        {
            get { return m_sourceSnapshot; }
            set { m_sourceSnapshot = value; }
        }

        /// <summary>Password of an encrypted source snapshot.</summary>
        [DataMember]
        public string SourceSnapshotPassword
        {
            get { return m_sourceSnapshotPassword; }
            set { m_sourceSnapshotPassword = value; }
        }

        [DataMember]
        public DateTime LastAppliedSnapshotTime
        {
            get { return Utils.fixJsonSerialization(m_lastAppliedSnapshotTime); }
            set { m_lastAppliedSnapshotTime = value; }
        }

        [DataMember]
        public HeadStartState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        [DataMember]
        public HeadStartTargetStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        private Guid m_id;
        private string m_destinationPath = String.Empty;
        private string m_destinationFilename = String.Empty;
        private VolumeSnapshot m_sourceSnapshot;
        private string m_sourceSnapshotPassword;
        private DateTime m_lastAppliedSnapshotTime;
        private HeadStartState m_state;
        private HeadStartTargetStatus m_status = new HeadStartTargetStatus();
    }

    /// <summary>
    /// Status of a HeadStart target (IHeadStartService.GetStatus).
    /// </summary>
    [Serializable]
    [DataContract]
    public class HeadStartTargetStatus
    {
        private string m_text = String.Empty;

        [DataMember]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }
}
