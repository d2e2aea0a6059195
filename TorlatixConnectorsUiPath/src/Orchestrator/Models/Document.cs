namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	/// <summary>
	/// The specific content of a queue item: the exported document, each collection as JSON text.
	/// </summary>
	internal class Document
	{
		public string DocumentDefinition { get; set; }
		public string BatchRegistrationParameters { get; set; }
		public string Fields { get; set; }
		public string Files { get; set; }
	}
}
