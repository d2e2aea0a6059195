/*
 * A queue definition's id and name, as the server lists them.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class QueueDefinition
	{
		public long Id { get; set; }
		public string Name { get; set; }
	}
}
