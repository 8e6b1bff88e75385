using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class RetentionIssue
    {
        /// <summary>
        /// Snapshot object whose image name is the base image file being checked.
        /// </summary>
        private VolumeSnapshot m_baseImage;
        /// <summary>
        /// The baseImage member object of the ManagedFolder.
        /// </summary>
        [DataMember]
        public VolumeSnapshot BaseImage {
            get { return m_baseImage; }
            set { m_baseImage = value; }
        }

        /// <summary>
        /// The time this was reported.
        /// </summary>
        private DateTime m_issueTime;
        /// <summary>
        /// The m_issueTime member object of the ManagedFolder.
        /// </summary>
        [DataMember]
        public DateTime IssueTime {
            get { return Utils.fixJsonSerialization(m_issueTime); }
            set { m_issueTime = value; }
        }

        /// <summary>
        /// Issue phrase.
        /// </summary>
        private string m_reason;
        /// <summary>
        /// The m_reason member object of the ManagedFolder.
        /// </summary>
        [DataMember]
        public string Reason {
            get { return m_reason; }
            set { m_reason = value; }
        }

        public RetentionIssue() { }
    } // RetentionIssue
} // SybeVan.ImageManager.Interface
