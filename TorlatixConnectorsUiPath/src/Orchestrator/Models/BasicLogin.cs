namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	/// <summary>
	/// The body of the tenant login request.
	/// </summary>
	internal class BasicLogin
	{
		public string TenancyName { get; set; }
		public string UsernameOrEmailAddress { get; set; }
		public string Password { get; set; }
	}
}
