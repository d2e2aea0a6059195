using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	/// <summary>
	/// The body of the OAuth 2.0 token request, a password grant.
	/// </summary>
	internal class OAuth2Login
	{
		public OAuth2Login(string username, string password)
		{
			Username = username;
			Password = password;
		}

		[JsonProperty("grant_type")]
		public string GrantType { get; } = "password";

		[JsonProperty("username")]
		public string Username { get; }

		[JsonProperty("password")]
		public string Password { get; }
	}
}
