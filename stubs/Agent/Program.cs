// Stands in for the agent the client logs in to: the newer generation of the image manager service that implements
// 003's IAgentFactory, IAgent..IAgent5 and the folder services, which is not in this project (001 is an older
// generation with its own remoting API). It publishes an IAgentFactory over .NET remoting (TCP, binary formatter) at
// tcp://HOST:PORT/ImageManager4 and keeps its managed folders, locations, settings, policies, replication targets and
// HeadStart jobs for the run; snapshots are the image files found in a managed folder. Settings: App.config.
//   mono AgentStandIn.exe
using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.AgentStandIn
{
    public static class Program
    {
        public static void Main()
        {
            Start();
            Console.WriteLine("Agent stand-in listening on tcp://{0}:{1}/{2}", Setting("Agent Host", "127.0.0.1"),
                Setting("Agent TCP Port", "56765"), RemotingEndpoint.Uri);
            new ManualResetEvent(false).WaitOne();
        }

        /// <summary>Opens the channel and publishes the agent factory, with the settings of this AppDomain.</summary>
        public static void Start()
        {
            string host = Setting("Agent Host", "127.0.0.1");
            Hashtable properties = new Hashtable();
            properties["name"] = "AgentStandIn";
            properties["port"] = Int32.Parse(Setting("Agent TCP Port", "56765"));
            properties["bindTo"] = host;
            properties["machineName"] = host;
            BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
            server.TypeFilterLevel = TypeFilterLevel.Full;
            // Mono refuses a secured TCP channel.
            ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), server), false);
            RemotingServices.Marshal(new AgentFactory(Setting("Agent Password", "")), RemotingEndpoint.Uri, typeof(IAgentFactory));
        }

        static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
