/*
 * Holds the default authentication type and the dictionary keys under which the options converter
 * looks up each raw connector setting.
 */
using Torlatix.Connectors.UiPath.Orchestrator.Models;

namespace Torlatix.Connectors.UiPath.Infrastructure
{
	internal static class ConnectorConsts
	{
		/// <summary>
		/// Nothing here assigns it, so it keeps the enum's zero value.
		/// </summary>
		public static AuthenticationType DefaultAuthType;

		public static class OptionNames
		{
			public static string Account = "AccountLogicalName";
			public static string OrganizationUnit = "OrganizationUnitName";
			public static string AuthenticationType = "AuthenticationType";
			public static string Reference = "Reference";
			public static string SaveFilesToQueue = "SaveFilesToQueue";
		}
	}
}
