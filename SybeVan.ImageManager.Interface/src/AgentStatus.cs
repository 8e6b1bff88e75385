using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Status of an agent (IAgent.Status). The contracts name only the type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AgentStatus
    {
    }
}
