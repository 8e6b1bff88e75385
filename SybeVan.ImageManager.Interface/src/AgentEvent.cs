using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// An entry of the agent's event queue (IAgentEventQueue).
    /// </summary>
    [Serializable]
    [DataContract]
    public class AgentEvent
    {
        private Guid m_id;
        private AgentEventType m_eventType;
        private Guid m_folderId;

        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public AgentEventType EventType
        {
            get { return m_eventType; }
            set { m_eventType = value; }
        }

        [DataMember]
        public Guid FolderId
        {
            get { return m_folderId; }
            set { m_folderId = value; }
        }
    }
}
