using System;
using System.Collections.Generic;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	/// <summary>
	/// Represents the server level context: the server address and the type of Orchestrator it
	/// serves, read off its host.
	/// </summary>
	internal class ServerContext : UiPathContext
	{
		private const string Automation360Domain = ".automationanywhere.digital";

		public OrchestratorType OrchestratorType { get; }

		public ServerContext(Uri serverAddress)
		{
			ContextUri = serverAddress;
			RequestHeaders = new Dictionary<string, string>();

			if (string.Equals(serverAddress.Host, new Uri(Consts.CommunityAddress).Host, StringComparison.OrdinalIgnoreCase))
			{
				OrchestratorType = OrchestratorType.Community;
			}
			else if (("." + serverAddress.Host).EndsWith(Automation360Domain, StringComparison.OrdinalIgnoreCase))
			{
				OrchestratorType = OrchestratorType.Automation360;
			}
			else
			{
				OrchestratorType = OrchestratorType.Cloud;
			}
		}
	}
}
