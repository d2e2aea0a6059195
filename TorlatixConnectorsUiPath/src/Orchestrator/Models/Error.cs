using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	/// <summary>
	/// The OData error body the server answers a failed request with.
	/// </summary>
	internal class Error
	{
		public string Message { get; set; }
		public int? ErrorCode { get; set; }

		[JsonIgnore]
		public string FullMessage => ErrorCode == null ? Message : $"{Message} Error code: {ErrorCode}.";
	}
}
