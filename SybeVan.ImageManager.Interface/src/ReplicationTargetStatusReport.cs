using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class ReplicationTargetStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        [DataMember]
        public string Name;

        [DataMember]
        public Guid Id;

        [DataMember]
        public string State;

        [DataMember]
        public uint QueuedFiles;

        [DataMember]
        public string LastAppliedFile;

        private DateTime m_lastAppliedSnapshotTime;
        [DataMember]
        public DateTime LastAppliedSnapshotTime {
            get { return Utils.fixJsonSerialization(m_lastAppliedSnapshotTime); }
            set { m_lastAppliedSnapshotTime = value; }
        }

        [DataMember]
        public string CurrentFileName;

        [DataMember]
        public int Progress;

        [DataMember]
        public LocationType Type;

        public ReplicationTargetStatusReport()
        {
            CreationTime = DateTime.Now;
        } // ReplicationTargetStatusReport
    } // ReplicationTargetStatusReport

    /// <summary>
    /// Non-volatile image fields that persist in the time between
    /// replication events and reboots. It is intended to be a record
    /// of where and when an image was replicated.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImageSimpleDetails
    {
        /// <summary>File name of the image on disk.</summary>
        [DataMember]
        public string FileName;

        /// <summary>Size of image file in bytes.</summary>
        [DataMember]
        public Int64 FileSize;

        /// <summary>Creation date and time.</summary>
        private DateTime m_created;
        [DataMember]
        public DateTime Created {
            get { return Utils.fixJsonSerialization(m_created); }
            set { m_created = value; }
        }

        /// <summary>Unique identifier to the file.</summary>
        [DataMember]
        public Guid FileGuid;

        /// <summary>Unique identifier of the image chain.</summary>
        [DataMember]
        public Guid ChainGuid;

        /// <summary> Machine name of the source</summary>
        [DataMember]
        public string MachineName;

        /// <summary> Unique managed volume id of the source</summary>
        [DataMember]
        public Guid WindowsVolumeGuid;

        public ImageSimpleDetails() { }
    } // ImageSimpleDetails

    /// <summary>Record of a recently replicated image. </summary>
    [Serializable]
    [DataContract]
    public class ReplicationRecord
    {
        /// <summary>The recently replicated image.</summary>
        [DataMember]
        public ImageSimpleDetails Image;

        /// <summary>Time replication began.</summary>
        private DateTime m_started;
        [DataMember]
        public DateTime Started {
            get { return Utils.fixJsonSerialization(m_started); }
            set { m_started = value; }
        }

        /// <summary>Time the replication completed.</summary>
        private DateTime m_completed;
        [DataMember]
        public DateTime Completed {
            get { return Utils.fixJsonSerialization(m_completed); }
            set { m_completed = value; }
        }

        public ReplicationRecord() {}

        public ReplicationRecord(ImageSimpleDetails image, DateTime started, DateTime completed)
        {
            Image = image;
            m_started = started;
            m_completed = completed;
        }
    } // ReplicationRecord

    /// <summary>
    /// Status report of recently replicated images, organized by Windows volume ID.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReplicationTargetImagesByVolumeReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>
        /// List of recently replicated images
        /// </summary>
        [DataMember]
        public List<ReplicationRecord> RecentlyReplicatedImages;

        public ReplicationTargetImagesByVolumeReport()
        {
            CreationTime = DateTime.Now;
        }

        /// <summary>Constructor to initialize the recently replicated list.</summary>
        public ReplicationTargetImagesByVolumeReport(List<ReplicationRecord> records)
            : this()
        {
            RecentlyReplicatedImages = records;
        }
    } // end ReplicationTargetImagesByVolumeReport

    /// <summary>
    /// Status report for recently replicated by order received by the target
    /// images, most recent first. Can be limited to a count or time range.
    /// Also includes images that have failed to replicate.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReplicationTargetHistoryReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>List of recently replicated images, potentially including recently failed.</summary>
        [DataMember]
        public List<ReplicationRecord> Records;

        public ReplicationTargetHistoryReport()
        {
            CreationTime = DateTime.Now;
        }

        /// <summary>Constructor to initialize the recently replicated and failed lists.</summary>
        public ReplicationTargetHistoryReport(List<ReplicationRecord> records)
            : this()
        {
            Records = records;
        }
    } // end ReplicationTargetHistoryReport
} // SybeVan.ImageManager.Interface
