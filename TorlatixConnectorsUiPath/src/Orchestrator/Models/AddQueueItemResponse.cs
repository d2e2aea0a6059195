/*
 * Response data for an added queue item: its key and reference.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class AddQueueItemResponse
	{
		public string Key { get; set; }
		public string Reference { get; set; }
	}
}
