namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class AuthenticationResponse
	{
		/// <summary>
		/// The bearer token of a successful login.
		/// </summary>
		public string Result { get; set; }
		public bool Success { get; set; }
		public AuthenticationError Error { get; set; }
	}
}
