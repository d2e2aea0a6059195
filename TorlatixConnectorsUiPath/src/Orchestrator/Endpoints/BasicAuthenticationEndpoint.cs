using System;
using System.Threading.Tasks;
using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using Torlatix.Connectors.UiPath.Properties;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements Authentication endpoint.
	/// </summary>
	/// <seealso cref="Endpoint{T}"/>
	internal class BasicAuthenticationEndpoint
		: ContextLevelPostEndpoint<AuthenticationResponse, ServerContext>
	{
		protected static string EndPointRelativePath = "api/account/authenticate";

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicAuthenticationEndpoint"/> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		/// <exception cref="InvalidOperationException">If provided context specifies not supported
		/// OrchestratorType. Message: UnsupportedOrchestratorType.</exception>
		public BasicAuthenticationEndpoint(ServerContext ctx)
			: base(ctx, new Uri(EndPointRelativePath, UriKind.Relative))
		{
			// Only the Cloud type is accepted here; every other type throws.
			if (ctx.OrchestratorType != OrchestratorType.Cloud)
			{
				throw new InvalidOperationException(string.Format(
					Resources.UnsupportedOrchestratorType,
					nameof(BasicAuthenticationEndpoint),
					ctx.OrchestratorType.ToString()));
			}
		}

		/// <summary>
		/// Sends the authentication request with provided login information.
		/// </summary>
		/// <param name="login">The login information.</param>
		/// <returns>The authentication response.</returns>
		public async Task<AuthenticationResponse> AuthenticateAsync(BasicLogin login)
		{
			return await PostFromContextAsync(login.Serialize().ToStringContent())
				.ConfigureAwait(false);
		}
	}
}
