/*
 * COM contract for one connector's settings, read by the adapter's Init and Export: the connection
 * values go to the connector at Init, while the target folder, field mapping, name clash rule and
 * custom options feed each export job.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConnectorSettings
    {
        string Server { get; set; }
        string Repository { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        ICertificateAccessSettings CertificateAccessSettings { get; }

        /// <summary>
        /// The folder documents are exported to.
        /// </summary>
        IFolder TargetFolder { get; }
        NameConflictResolution NameConflictResolution { get; set; }
        IMappedFields MappedFields { get; }

        /// <summary>
        /// The connector's own options, by name.
        /// </summary>
        Dictionary<string, object> CustomDmsSettings { get; }
    }
}
