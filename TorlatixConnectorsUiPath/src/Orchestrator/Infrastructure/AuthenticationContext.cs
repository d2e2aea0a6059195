using System;
using System.Collections.Generic;
using Torlatix.Connectors.UiPath.Orchestrator.Endpoints;
using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Models;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	/// <summary>
	/// Represents the signed in context: its headers carry the bearer token the login gave.
	/// </summary>
	internal class AuthenticationContext : UiPathContext
	{
		/// <summary>
		/// Signs in to the tenant named by the login.
		/// </summary>
		public AuthenticationContext(Uri serverAddress, BasicLogin login)
		{
			var response = new BasicAuthenticationEndpoint(new ServerContext(serverAddress))
				.AuthenticateAsync(login).ConfigureAwait(false).GetAwaiter().GetResult();

			ContextUri = serverAddress;
			RequestHeaders = BearerHeaders(response.Result);
		}

		/// <summary>
		/// Signs in through OAuth 2.0; the context address is the account's address on the server.
		/// </summary>
		public AuthenticationContext(Uri serverAddress, OAuth2Login login, string accountLogicalName)
		{
			var response = new OAuth2AuthenticationEndpoint(new ServerContext(serverAddress))
				.AuthenticateAsync(login).ConfigureAwait(false).GetAwaiter().GetResult();

			ContextUri = serverAddress.AddRelativePath(accountLogicalName);
			RequestHeaders = BearerHeaders(response.AccessToken);
		}

		private static Dictionary<string, string> BearerHeaders(string token)
		{
			return new Dictionary<string, string> { { "Authorization", "Bearer " + token } };
		}
	}
}
