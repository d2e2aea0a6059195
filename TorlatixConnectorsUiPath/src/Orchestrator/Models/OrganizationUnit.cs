/*
 * An organization unit's id and display name, as the server returns them.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class OrganizationUnit
	{
		public int Id { get; set; }
		public string DisplayName { get; set; }
	}
}
