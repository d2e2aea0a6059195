using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Extensions
{
	internal static class ObjectExtensions
	{
		/// <summary>
		/// Serializes a request model into JSON, leaving its null properties out.
		/// </summary>
		public static string Serialize(this object source)
		{
			return JsonConvert.SerializeObject(source, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
		}
	}
}
