/*
 * The current user's data, as a list of organization units.
 */
using System.Collections.Generic;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class CurrentUserInfo
	{
		public List<OrganizationUnit> OrganizationUnits { get; set; }
	}
}
