/*
 * Dual COM interface implemented by Factory. Init binds logging to a processing callback. The
 * create methods return connectors, logs or connector settings, chosen by the default type, an
 * explicit type, document definition info or a settings path.
 */
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFactory
    {
        IAfcDmsConnector CreateConnector();
        IAfcDmsConnector CreateConnector(DmsConnectorType connectorType);
        
        void Init(IProcessingCallback callback);
        ILog CreateLog(IProcessingCallback callback);
        IConnectorSettings CreateConnectorSettings(IDocumentDefinitionInfo info);
        IConnectorSettings CreateConnectorSettings(IDocumentDefinitionInfo info, DmsConnectorType type);
        IConnectorSettings CreateConnectorSettings(string settingsPath);
    }
}
