using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	/// <summary>
	/// The body of the add queue item request.
	/// </summary>
	internal class NewQueueItem
	{
		[JsonProperty("itemData")]
		public ItemData ItemData { get; set; }
	}
}
