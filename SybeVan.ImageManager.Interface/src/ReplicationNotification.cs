/*
 * A replication notification message for one target, optionally bound to an IReplicationService so
 * the client can dismiss it. Only the target, id, timestamp and message are serialized, so
 * deserialized copies carry no service.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class ReplicationNotification
    {
        public ReplicationNotification() {}

        /// <summary>
        /// Sets only the target; for such an instance FolderId stays empty and Dismiss throws.
        /// </summary>
        public ReplicationNotification(Guid targetId)
        {
            m_targetId = targetId;
        }

        public ReplicationNotification(IReplicationService service, Guid targetId)
        {
            if (service == null)
                throw new ArgumentNullException(GetType().Name + "(service, ...)");

            m_service = service;
            m_targetId = targetId;
        }

        private IReplicationService m_service;
        private Guid m_targetId = Guid.Empty;
        private Guid m_id = Guid.Empty;
        private DateTime m_timestamp;
        private string m_message;

        /// <summary>
        /// Read through the service on each access; without a service it is Guid.Empty.
        /// </summary>
        public Guid FolderId
        {
            get { return m_service == null ? Guid.Empty : m_service.FolderId; }
        }

        [DataMember]
        public Guid TargetId
        {
            get { return m_targetId; }
            set { m_targetId = value; }
        }

        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public DateTime Timestamp
        {
            get { return m_timestamp.fixJsonSerialization(); }
            set { m_timestamp = value; }
        }

        [DataMember]
        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }

        public void Dismiss()
        {
            // Instances without a service, including deserialized ones, cannot dismiss and throw
            // here.
            if (m_service == null)
                throw new NotSupportedException(string.Format("Service is null. {0}() is a client-side-only method.", new StackFrame().GetMethod().Name));

            // Services that do not implement IReplicationService2 make this a no-op; otherwise the
            // notification is identified to the service by its target and id.
            if (m_service is IReplicationService2)
                ((IReplicationService2)m_service).DismissNotification(m_targetId, m_id);
        }
    }
}
