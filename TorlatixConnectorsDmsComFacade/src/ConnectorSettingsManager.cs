using System;
using System.IO;
using Newtonsoft.Json;
using Torlatix.Extensions;
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Reads connector settings from the Settings folder beside this assembly: DefaultConnectorType.txt
    /// names the default type, and each document definition has one file a type,
    /// '&lt;definition name&gt;.&lt;type&gt;.json'.
    /// </summary>
    public class ConnectorSettingsManager
    {
        private static readonly string SettingsFolder =
            Path.Combine(Path.GetDirectoryName(typeof(ConnectorSettingsManager).Assembly.Location), "Settings");

        public ILog Log { get; set; } = new NoneLog();

        public DmsConnectorType GetDefaultConnectorType()
        {
            var text = System.IO.File.ReadAllText(Path.Combine(SettingsFolder, "DefaultConnectorType.txt")).Trim();
            return (DmsConnectorType)Enum.Parse(typeof(DmsConnectorType), text);
        }

        public IConnectorSettings LoadFrom(IDocumentDefinitionInfo info)
        {
            return LoadFrom(info, GetDefaultConnectorType());
        }

        public IConnectorSettings LoadFrom(IDocumentDefinitionInfo info, DmsConnectorType type)
        {
            return LoadFrom(Path.Combine(SettingsFolder, info.Name + "." + type + ".json"));
        }

        public IConnectorSettings LoadFrom(string path)
        {
            Log.WriteTrace($"Loading connector settings from '{path}'...");
            return JsonConvert.DeserializeObject<ConnectorSettings>(System.IO.File.ReadAllText(path));
        }

        /// <summary>
        /// The file version of the host's interop assembly; throws FileNotFoundException when it is missing.
        /// </summary>
        public static string GetFlexiCaptureVersion()
        {
            return typeof(IProcessingCallback).Assembly.GetFileVersion();
        }
    }
}
