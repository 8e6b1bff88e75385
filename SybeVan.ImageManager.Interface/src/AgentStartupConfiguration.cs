using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Serialized into .startup.xml configuration file.
    /// </summary>
    [DataContract]
    [Serializable]
    public class AgentStartupConfiguration : IEquatable<AgentStartupConfiguration>
    {
        /// <summary>
        /// Flag that determines whether or not the agent service should bind itself to the FTP API.
        /// </summary>
        [DataMember(Name = "ftp", IsRequired = false)]
        public bool FTP { get; protected set; }

        /// <summary>
        /// Convenience method for returning an AgentStartupConfiguration instance that should NOT impose any policy of any kind on the agent.
        /// </summary>
        /// <returns></returns>
        public static AgentStartupConfiguration GetUnrestricted()
        {
            return new AgentStartupConfiguration { FTP = true };
        }

        #region IEquatable<AgentStartupConfiguration> Members

        /// <summary>
        /// DataMember comparison.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(AgentStartupConfiguration other)
        {
            if (other == null)
            {
                return false;
            }
            else if (ReferenceEquals(this, other))
            {
                return true;
            }
            else if (FTP.Equals(other.FTP) == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Literal object equality to prevent casting.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            AgentStartupConfiguration other = obj as AgentStartupConfiguration;

            if (other == null)
            {
                return false;
            }
            return Equals(other);
        }
        #endregion
    }
}
