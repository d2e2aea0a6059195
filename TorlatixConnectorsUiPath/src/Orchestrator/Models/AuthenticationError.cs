/*
 * Error details of a failed login: code, message and details.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class AuthenticationError
	{
		public int Code { get; set; }
		public string Message { get; set; }
		public string Details { get; set; }
	}
}
