using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class HSRTargetStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>The path to the replication target. </summary>
        [DataMember]
        public String Path;

        /// <summary> The unique ID of the HSR target." </summary>
        [DataMember]
        public Guid Id;

        /// <summary> The state of the HSR target. "State": <string> </summary>
        [DataMember]
        public HeadStartState State;

        /// <summary>String version of a state for DataContractJsonSerializer. </summary>
        [DataMember]
        public string Status;

        /// <summary> Last snapshot file delta file applied to the HSR volume. </summary>
        [DataMember]
        public string LastAppliedFile;

        /// <summary> The last snapshot delta file applied to the HSR volume. </summary>
        private DateTime m_lastAppliedSnapshotTime;
        [DataMember]
        public DateTime LastAppliedSnapshotTime {
            get { return Utils.fixJsonSerialization(m_lastAppliedSnapshotTime); }
            set { m_lastAppliedSnapshotTime = value; }
        }

        /// <summary>Number of disk image snapshots currently being applied to the HSR target volume.</summary>
        [DataMember]
        public uint QueuedFiles;

        /// <summary>The name of the snapshot file currently being applied to the volume.</summary>
        [DataMember]
        public string CurrentFileName;

        /// <summary>Progress of snapshot file currently being applied to the volume.</summary>
        [DataMember]
        public int Progress;

        public HSRTargetStatusReport()
        {
            CreationTime = DateTime.Now;
        }

    } // HSRTargetStatusReport
} // SybeVan.ImageManager.Interface
