using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [Serializable]
    [DataContract]
    public class AgentStatusReport
    {
        [DataMember]
        public DateTime CreationTime;

        /// <summary>
        /// Status of agent.
        /// </summary>
        [DataMember]
        public string State;
        
        /// <summary>
        /// Instantiate necessary objects.
        /// </summary>
        /// <param name="state">Status of agent.</param>
        public AgentStatusReport(string state)
        {
            State = state;
            CreationTime = DateTime.Now;
        } // AgentStatusReport
    } // AgentStatusReport
} // SybeVan.ImageManager.Interface
