/*
 * Carries the parsed connector settings. Unless they are set, the authentication type defaults to
 * DefaultAuthType and files are saved to the queue.
 */
using Torlatix.Connectors.UiPath.Orchestrator.Models;

namespace Torlatix.Connectors.UiPath.Models
{
	internal class UiPathCustomOptions
	{
		public AuthenticationType AuthenticationType { get; set; } = Infrastructure.ConnectorConsts.DefaultAuthType;
		public string AccountName { get; set; }
		public string OrganizationUnitName { get; set; }
		public string ReferenceValue { get; set; }
		public bool SaveFilesToQueue { get; set; } = true;
	}
}
