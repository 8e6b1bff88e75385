using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Object representing the status and progress of a replication target.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReplicationTargetStatus
    {
        /// <summary>Status message of the replication target.</summary>
        private string m_text = String.Empty;

        /// <summary>Number of files (images) in the queue.</summary>
        private uint m_files = 0;

        /// <summary>
        /// List of queued files. This member variable is set to null if the queued
        /// file list is not a feature in ImageManager Service. The default OptionalField
        /// VersionAdded value is set to Epoch.
        /// </summary>
        [OptionalField]
        private List<QueuedFile> m_fileList = new List<QueuedFile>();

        //----------------------------------------------------------------------

        /// <summary>
        /// Empty constructor
        /// </summary>
        public ReplicationTargetStatus()
        {
            m_text = String.Empty;
        } // ReplicationTargetStatus

        /// <summary>Constructor implicitly defaults to non-queued file list feature. </summary>
        public ReplicationTargetStatus(string text, uint queuedFiles)
        {
            m_text = text;
            m_files = queuedFiles;
            m_fileList = null;
        } // ReplicationTargetStatus

        /// <summary>Constructor implicitly supports the queued file list feature. </summary>
        public ReplicationTargetStatus(string text, List<QueuedFile> queuedFileList)
        {
            m_text = text;
            m_files = (UInt32)queuedFileList.Count;
            m_fileList = queuedFileList;
        } // ReplicationTargetStatus

        /// <summary>
        /// Status message of the replication target.
        /// </summary>
        [DataMember]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// Number of files (images) in the queue to transfer.
        /// </summary>
        [DataMember]
        public uint QueuedFiles
        {
            get { return m_files; }
            set { m_files = value; }
        }

        /// <summary>True if the Queued File List feature is supported. </summary>
        public bool QueuedFileListIsSupported
        {
            get { return !(m_fileList == null); } // get QueuedFileListIsSupported
        } // QueuedFileListIsSupported

        /// <summary>List of queued files. Null if QueuedFilesListIsSupported is false. </summary>
        [DataMember]
        public List<QueuedFile> QueuedFileList
        {
            get { return m_fileList; }
            set { m_fileList = value; }
        } // QueuedFileList

        /// <summary>
        /// This function is called when this object is about to be deserialized. If this object
        /// has been deserialized from an Agent that does not support this ReplicationTargetStatus
        /// object, defaults member variables to something meaningful. See the OptionalField
        /// attribute to see this coding convention.
        /// </summary>
        /// <param name="context"> typically not used </param>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // The m_fileList variable is optionally serialized. If the remote Agent does not
            // support the queued file list feature, this is how we know it is not supported.
            m_fileList = null;
        } // m_fileList
    } // ReplicationTargetStatus

    /// <summary>
    /// Container to reference files and their sizes being replicated
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedFile
    {
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Add the member size for compatibility with the WebConsole. A call is made to register
        /// the agent with the WebConsole, so we must have a compatible call.
        /// </summary>
        [DataMember]
        public ulong SizeMB { get; set; }
    } // QueuedFile
} // SybeVan.ImageManager.Interface
