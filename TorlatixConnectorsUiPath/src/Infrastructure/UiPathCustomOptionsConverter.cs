/*
 * Turns a raw option dictionary into a UiPathCustomOptions object, reading each value under a key
 * from ConnectorConsts.OptionNames. The authentication type falls back to the default when it is
 * missing or blank, and an unknown name stops the conversion with a message that lists every enum
 * value. Account, organization unit and reference are copied as they are read.
 */
using Torlatix.Connectors.UiPath.Models;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Torlatix.Connectors.UiPath.Extensions;

namespace Torlatix.Connectors.UiPath.Infrastructure
{
	internal static class UiPathCustomOptionsConverter
	{
		public static UiPathCustomOptions FromRawDictionary(Dictionary<string, object> rawDictionary)
		{
			string authenticationTypeStr = rawDictionary.GetStringValue(ConnectorConsts.OptionNames.AuthenticationType);

			AuthenticationType authenticationType = ConnectorConsts.DefaultAuthType;

			// TryParse runs only for text that is not blank, with ignoreCase set to true, so
			// letter case does not matter. Blank text keeps DefaultAuthType.
			if (!string.IsNullOrWhiteSpace(authenticationTypeStr) &&
				!Enum.TryParse(authenticationTypeStr, true, out authenticationType))
			{
				throw new NotImplementedException(
					"Invalid authentication type. Supported authentication types: {" +
					string.Join(";", Enum.GetValues(typeof(AuthenticationType))
							.OfType<AuthenticationType>()
							.Select(type => type.ToString()))
					+ "}");
			}

			string accountName = rawDictionary.GetStringValue(ConnectorConsts.OptionNames.Account);

			string organizationUnitName = rawDictionary.GetStringValue(ConnectorConsts.OptionNames.OrganizationUnit);

			string reference = rawDictionary.GetStringValue(ConnectorConsts.OptionNames.Reference);

			// Files are saved to the queue unless the option holds false.
			bool saveFilesToQueue;
			if (!rawDictionary.TryGetCastedValue(ConnectorConsts.OptionNames.SaveFilesToQueue, out saveFilesToQueue))
			{
				saveFilesToQueue = true;
			}

			return new UiPathCustomOptions
			{
				AuthenticationType = authenticationType,
				AccountName = accountName,
				OrganizationUnitName = organizationUnitName,
				ReferenceValue = reference,
				SaveFilesToQueue = saveFilesToQueue
			};
		}
	}
}
