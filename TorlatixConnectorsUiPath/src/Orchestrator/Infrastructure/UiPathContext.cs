using System;
using System.Collections.Generic;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	/// <summary>
	/// Represents the endpoint context where user can provide
	/// custom settings of current endpoint client.
	/// </summary>
	internal abstract class UiPathContext
	{
		/// <summary>
		/// Gets the context URI.
		/// <para>
		/// For <see cref="OrchestratorType"/>;
		/// <see cref="OrchestratorType.Community"/> this represents
		/// the default tenant of the community edition of the UiPath
		/// orchestrator, where <see cref="OrchestratorType.Cloud"/>
		/// and <see cref="OrchestratorType.Server"/> base uri of the endpoint
		/// setup by the user.
		/// </para>
		/// </summary>
		/// <value>
		/// The context URI.
		/// </value>
		public Uri ContextUri { get; protected set; }

		/// <summary>
		/// Gets the HTTP request headers.
		/// </summary>
		/// <value>
		/// The HTTP request headers.
		/// </value>
		public Dictionary<string, string> RequestHeaders { get; protected set; }
	}
}
