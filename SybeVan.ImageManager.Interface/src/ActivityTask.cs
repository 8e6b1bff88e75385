using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// A task an agent is running (IAgent4.FindAllRunningTasks). The contracts name only the type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ActivityTask
    {
    }
}
