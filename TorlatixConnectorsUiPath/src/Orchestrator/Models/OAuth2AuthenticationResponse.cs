/*
 * Reads the bearer token from an OAuth 2.0 token response.
 */
using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class OAuth2AuthenticationResponse
	{
		[JsonProperty("access_token")]
		public string AccessToken { get; set; }
	}
}
