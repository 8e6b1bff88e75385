using System;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Additional functionality and convenience extensions for the IAgent interface
    /// </summary>
    public static class IAgentExtensions
    {
        public static T GetFolderService<T>( this IAgent agent, Guid folderId ) where T : IFolderService
        {
            if( folderId != Guid.Empty )
            {
                return agent.Services.Find<T>( folderId );
            }
            return default( T );
        }

        public static SybeVan.ImageManager.Interface.AgentStartupConfiguration GetStartupConfiguration( this IAgent agent )
        {
            IAgent6 iagent6 = agent as IAgent6;

            //Backward compatibility for when vanilla BARs used to talk to the agent and wanted to know if it had an active REST connection.
            if( iagent6 == null )
            {
                return AgentStartupConfiguration.GetUnrestricted();
            }
            else
            {
                return iagent6.StartupConfiguration.Configuration;
            }
        }
    }
}
