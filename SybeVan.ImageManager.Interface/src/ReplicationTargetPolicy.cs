using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>Object representing the policy of a Replication Target.</summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(S3ReplicationTargetPolicy))]
    public class ReplicationTargetPolicy
    {
        /// <summary>True if Agent is running on this Target.</summary>
        private bool m_isImageManagerRunningOnTarget = false;

        /// <summary>True to copy incremental images from local tmg daily folder.</summary>
        private bool m_replicateIntraDailyImages = false;

        /// <summary>
        /// Defaults to true so that deleted images get cleaned up on the target of a replication job.
        /// </summary>
        private bool m_synchronizeDeletedImages = true;

        /// <summary>True to exclude base images from being replicated.</summary>
        private bool m_excludeBaseImages = false;

        /// <summary>Allow the upstream destination to override throttle settings.</summary>
        private uint m_throttleOverrideKbps = 0;

        /// <summary>True to apply compression to the data stream sent to the target.</summary>
        private bool m_compressDataStream = false;

        /// <summary>True to apply encryption to the data stream sent to the target.</summary>
        private bool m_encryptDataStream = false;

        /// <summary>True to replicate and apply disk ID'd intra-dailies before their base image exists.</summary>
        [OptionalField]
        private bool m_replicateBeforeBase = false;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public ReplicationTargetPolicy()
        { }

        /// <summary>
        /// Create and initialize a ReplicationTargetPolicy as a copy of another policy,
        /// which may be an instance of a derived type.
        /// </summary>
        /// <param name="p"> typically a derived type </param>
        public ReplicationTargetPolicy(ReplicationTargetPolicy p)
        {
            m_isImageManagerRunningOnTarget = p.m_isImageManagerRunningOnTarget;
            m_replicateIntraDailyImages = p.m_replicateIntraDailyImages;
            m_synchronizeDeletedImages = p.m_synchronizeDeletedImages;
            m_excludeBaseImages = p.m_excludeBaseImages;
            m_throttleOverrideKbps = p.m_throttleOverrideKbps;
            m_compressDataStream = p.m_compressDataStream;
            m_encryptDataStream = p.m_encryptDataStream;
            m_replicateBeforeBase = p.m_replicateBeforeBase;
        }

        /// <summary>True if Agent is running on this Target.</summary>
        [DataMember]
        public bool IsImageManagerRunningOnTarget
        {
            get { return m_isImageManagerRunningOnTarget; } // get
            set { m_isImageManagerRunningOnTarget = value; } // set
        } // IsImageManagerRunningOnTarget

        /// <summary>True to copy incremental images from local tmg daily folder.</summary>
        [DataMember]
        public bool ReplicateIntraDailyImages
        {
            get { return m_replicateIntraDailyImages; } // get
            set { m_replicateIntraDailyImages = value; } // set
        } // ReplicateIntraDailyImages

        /// <summary>True to synchronize all deleted images in the ManagedFolders.</summary>
        [DataMember]
        public bool SynchronizeDeletedImages
        {
            get { return m_synchronizeDeletedImages; } // get
            set { m_synchronizeDeletedImages = value; } // set
        } // SynchronizeDeletedImages

        /// <summary>True to exclude base images from being replicated.</summary>
        [DataMember]
        public bool ExcludeBaseImages
        {
            get { return m_excludeBaseImages; } // get
            set { m_excludeBaseImages = value; } // set
        } // ExcludeBaseImages

        /// <summary>
        /// check if target Agent version supports the replicate before base policy
        /// </summary>
        /// <param name="agent"></param> IAgent
        /// <returns></returns> bool
        public bool ReplicateBeforeBaseIsSupported(IAgent agent)
        {
            return new Version(agent.InterfaceVersion).Major >= 6;
        } // ReplicateBeforeBaseIsSupported

        /// <summary>
        /// replicate and apply disk ID'd intra-dailies before their base image exists
        /// </summary>
        /// <returns></returns> bool
        [DataMember]
        public bool ReplicateBeforeBaseImages
        {
            get { return m_replicateBeforeBase; } // get
            set { m_replicateBeforeBase = value; } // set
        } // ReplicateBeforeBase

        /// <summary>
        /// Allow the upstream destination to override throttle settings.
        /// </summary>
        [DataMember]
        public uint ThrottleOverrideKbps
        {
            get { return m_throttleOverrideKbps; } // get
            set { m_throttleOverrideKbps = value; } // set
        } // ThrottleOverrideKbps

        /// <summary>
        /// Compress the image data stream being sent to the target to optimize bandwidth.
        /// </summary>
        [DataMember]
        public bool CompressDataStream
        {
            get { return m_compressDataStream; } // get
            set { m_compressDataStream = value; } // set
        } // CompressDataStream

        /// <summary>
        /// Encrypt the image data stream being sent to the target for data security.
        /// </summary>
        [DataMember]
        public bool EncryptDataStream
        {
            get { return m_encryptDataStream; } // get
            set { m_encryptDataStream = value; } // set
        } // EncryptDataStream
    } // ReplicationTargetPolicy
}
