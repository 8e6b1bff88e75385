using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>Policy of a replication target stored in S3.</summary>
    [Serializable]
    [DataContract]
    public class S3ReplicationTargetPolicy : ReplicationTargetPolicy
    {
        /// <summary>Set the default state to None</summary>
        public S3ReplicationTargetPolicy()
        {
            LockMode = ObjectLockMode.None;
        } // S3ReplicationTargetPolicy

        /// <summary>
        /// Create and initialize a S3ReplicationTargetPolicy given a ReplicationTargetPolicy
        /// assuming the caller passes an instance of the derived type.
        /// </summary>
        /// <param name="p"> typically a derived type </param>
        public S3ReplicationTargetPolicy(ReplicationTargetPolicy p) : base(p)
        {
            LockMode = ObjectLockMode.None;
            S3ReplicationTargetPolicy s3Policy = p as S3ReplicationTargetPolicy;
            if (null != s3Policy)
            {
                LockMode = s3Policy.LockMode;
                Period = s3Policy.Period;
            }
        } // S3ReplicationTargetPolicy

        /// <summary>Enable Object Lock in AWS S3.</summary>
        [DataMember(Order = 1)]
        public ObjectLockMode LockMode { get; set; }

        /// <summary>The length of time an image should be locked.</summary>
        [DataMember(Order = 1)]
        public uint Period { get; set; }
    } // S3ReplicationTargetPolicy
}
