using System;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client
{
	/// <summary>
	/// Reaches an agent over .NET remoting (TCP, binary formatter) at tcp://host:port/ + RemotingEndpoint.Uri and
	/// opens a session on it with the password hash the login control hands over.
	/// </summary>
	public static class ClientAgentFactory
	{
		private static readonly object s_lock = new object();
		private static bool s_channelRegistered;

		/// <exception cref="UnauthorizedAccessException">The agent refused the password.</exception>
		/// <exception cref="ApplicationException">The agent could not be reached.</exception>
		public static IAgent Create(string host, int port, string passwordHash)
		{
			RegisterChannel();
			string url = string.Format("tcp://{0}:{1}/{2}", host, port, RemotingEndpoint.Uri);
			try
			{
				IAgentFactory factory = (IAgentFactory) Activator.GetObject(typeof(IAgentFactory), url);
				return factory.Create(passwordHash);
			}
			catch (Exception exception) when (exception is SocketException || exception is RemotingException)
			{
				throw new ApplicationException(string.Format("Cannot connect to the agent at {0}:{1}. {2}", host, port, exception.Message), exception);
			}
		}

		private static void RegisterChannel()
		{
			lock (s_lock)
			{
				if (s_channelRegistered)
					return;
				Hashtable properties = new Hashtable();
				properties["name"] = typeof(ClientAgentFactory).FullName;
				// Mono refuses a secured TCP channel.
				ChannelServices.RegisterChannel(new TcpClientChannel(properties, new BinaryClientFormatterSinkProvider()), false);
				s_channelRegistered = true;
			}
		}
	}
}
