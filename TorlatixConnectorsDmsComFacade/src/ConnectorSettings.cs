/*
 * Settings object that JSON deserialization fills through its concrete-typed properties, while the
 * explicit interface members expose the certificate, folder and mapping as their COM interfaces.
 * MappedFields and CustomDmsSettings start as empty objects, so a JSON file that omits them still
 * gives non-null values; the other references stay null when omitted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// The settings of one connector type for one document definition, as read from its JSON file.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ConnectorSettings : IConnectorSettings
    {
        public string Server { get; set; }
        public string Repository { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public CertificateAccessSettings CertificateAccessSettings { get; set; }
        public Folder TargetFolder { get; set; }
        public NameConflictResolution NameConflictResolution { get; set; }
        public MappedFields MappedFields { get; set; } = new MappedFields();
        /// <summary>
        /// Passed unchanged to the connector as the job's CustomDmsSettings.
        /// </summary>
        public Dictionary<string, object> CustomDmsSettings { get; set; } = new Dictionary<string, object>();
        #region Interface methods

        ICertificateAccessSettings IConnectorSettings.CertificateAccessSettings => CertificateAccessSettings;

        IFolder IConnectorSettings.TargetFolder => TargetFolder;

        IMappedFields IConnectorSettings.MappedFields => MappedFields;
        #endregion
    }
}
