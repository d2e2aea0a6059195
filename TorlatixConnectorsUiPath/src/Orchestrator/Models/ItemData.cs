using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class ItemData
	{
		/// <summary>
		/// The name of the queue the item is added to.
		/// </summary>
		public string Name { get; set; }
		public string Reference { get; set; }

		[JsonProperty("SpecificContent")]
		public Document Document { get; set; }
	}
}
