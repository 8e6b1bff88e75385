using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// General settings of an agent (IAgent.AgentSettings).
    /// </summary>
    [Serializable]
    [DataContract]
    public class AgentSettings
    {
        private RetentionPolicy m_agentRetentionPolicy;

        /// <summary>
        /// False if the agent has no agent-wide retention policy (only per-folder policies).
        /// </summary>
        public Boolean AgentRetentionPolicyIsSupported
        {
            get { return m_agentRetentionPolicy != null; }
        }

        /// <summary>The agent-wide retention policy; a folder's own policy overrides it.</summary>
        [DataMember]
        public RetentionPolicy AgentRetentionPolicy
        {
            get { return m_agentRetentionPolicy; }
            set { m_agentRetentionPolicy = value; }
        }
    }
}
