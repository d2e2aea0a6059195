using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using Torlatix.Connectors.UiPath.Properties;
using System;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements 'OAuth 2.0' authentication endpoint for UiPath community edition.
	/// </summary>
	internal sealed class OAuth2AuthenticationEndpoint
		: ContextLevelPostEndpoint<OAuth2AuthenticationResponse, ServerContext>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OAuth2AuthenticationEndpoint" /> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		/// <exception cref="System.InvalidOperationException">If specified orchestrator type is not supported.
		/// Message: UnsupportedOrchestratorType.</exception>
		public OAuth2AuthenticationEndpoint(ServerContext ctx)
			: base(new ServerContext(new Uri(Consts.OAuthBaseAddress)), new Uri(EndPointPath, UriKind.Relative))
		{
			// The given context is used only to check the type; requests always go to the fixed
			// OAuth base address.
			if (ctx.OrchestratorType != OrchestratorType.Community)
			{
				throw new InvalidOperationException(string.Format(
					Resources.UnsupportedOrchestratorType,
					nameof(OAuth2AuthenticationEndpoint),
					ctx.OrchestratorType.ToString()));
			}
		}

		protected static string EndPointPath = "oauth/token";

		public async Task<OAuth2AuthenticationResponse> AuthenticateAsync(OAuth2Login login)
		{
			return await PostFromContextAsync(login.Serialize().ToStringContent())
				.ConfigureAwait(false);
		}
	}
}
