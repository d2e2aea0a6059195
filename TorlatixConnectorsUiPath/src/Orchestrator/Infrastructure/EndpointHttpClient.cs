using System.Net.Http;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	internal static class EndpointHttpClient
	{
		/// <summary>
		/// The one client every endpoint shares.
		/// </summary>
		public static HttpClient Client { get; } = new HttpClient();
	}
}
