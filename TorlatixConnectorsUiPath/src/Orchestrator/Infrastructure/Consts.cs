using System;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	internal static class Consts
	{
		public const string TenantHeaderName = "X-UIPATH-TenantName";

		public const string OrgUnitHeaderName = "X-UIPATH-OrganizationUnitId";

		/// <summary>
		/// UiPath's OAuth address; the UIPATH_OAUTH_ADDRESS environment variable replaces it.
		/// </summary>
		public static string OAuthBaseAddress =>
			Environment.GetEnvironmentVariable("UIPATH_OAUTH_ADDRESS") ?? "https://account.uipath.com/";

		/// <summary>
		/// UiPath's community platform address; the UIPATH_COMMUNITY_ADDRESS environment variable
		/// replaces it.
		/// </summary>
		public static string CommunityAddress =>
			Environment.GetEnvironmentVariable("UIPATH_COMMUNITY_ADDRESS") ?? "https://platform.uipath.com/";

		/// <summary>
		/// The wait before a request answered '429 - Too many requests' is sent again.
		/// </summary>
		public static readonly TimeSpan EndpointSendRetryTimeout = TimeSpan.FromSeconds(1);

		public const int EndpointSendMaxAttemptsCount = 3;
	}
}
