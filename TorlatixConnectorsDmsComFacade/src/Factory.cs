/*
 * COM entry point that builds DMS connectors, logs and connector settings. Init swaps the starting
 * NoneLog for an AfcLog bound to the processing callback and writes startup version lines. Each
 * create call hands the current _log to what it builds, so objects made before Init get the
 * NoneLog. Every public create call goes through Run, which turns any failure into a plain
 * Exception carrying the original's full text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Torlatix.Connectors.Dms.Models;
using Torlatix.Extensions;
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Factory : IFactory
    {
        private ILog _log = new NoneLog();
        public void Init(IProcessingCallback callback)
        {
            _log = new AfcLog(callback);
            // The log is assigned before these writes, so it stays set even if reading the version
            // throws.
            try
            {
                _log.WriteInformation("Universal DMS connector for FlexiCapture " + ConnectorSettingsManager.GetFlexiCaptureVersion() + " is running...");
                _log.WriteInformation(GetAssemblyVersions());
            }
            catch (FileNotFoundException)
            {
                throw;
            }
        }

        public IAfcDmsConnector CreateConnector()
        {
            // The typed overload also runs inside Run, so a failure there arrives wrapped twice,
            // with the first wrapper's text inside the second.
            return Run(() =>
            {
                var settingsManager = new ConnectorSettingsManager {Log = _log};

                return CreateConnector(settingsManager.GetDefaultConnectorType());
            });
        }

        public IAfcDmsConnector CreateConnector(DmsConnectorType connectorType)
        {
            return Run(() => new AfcDmsConnectorAdapter(connectorType) {Log = _log});
        }

        public ILog CreateLog(IProcessingCallback callback)
        {
            return Run(() => new AfcLog(callback));
        }

        public IConnectorSettings CreateConnectorSettings(IDocumentDefinitionInfo info)
        {
            return Run(() => new ConnectorSettingsManager {Log = _log}.LoadFrom(info));
        }

        public IConnectorSettings CreateConnectorSettings(IDocumentDefinitionInfo info, DmsConnectorType type)
        {
            return Run(() => new ConnectorSettingsManager {Log = _log}.LoadFrom(info, type));
        }

        public IConnectorSettings CreateConnectorSettings(string settingsPath)
        {
            return Run(() => new ConnectorSettingsManager {Log = _log}.LoadFrom(settingsPath));
        }

        private string GetAssemblyVersions()
        {
            var types = new[] { typeof(Factory), typeof(Entity) };
            var assemblies = types.Select(t => t.Assembly);
            var assemblyVersions = assemblies.Select(a => a.GetName().Name + ".dll v." + a.GetFileVersion());

            return "Core assemblies: " + string.Join("; ", assemblyVersions.ToArray());
        }

        private TResult Run<TResult>(Func<TResult> func)
        {
            try
            {
                return func.Invoke();
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the type, message, stack trace and inner exceptions as text,
                // but the thrown type is always plain Exception.
                throw new Exception(ex.ToString());
            }
        }
    }
}
