using System;
using System.Diagnostics.CodeAnalysis;
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Dual interface so both early-bound and late-bound COM clients can call it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface IAfcDmsConnector : IDisposable
    {
        /// <summary>
        /// Set by the factory on creation; assigning it redirects the connector's messages.
        /// </summary>
        ILog Log { get; set; }

        /// <exception cref="Exception">When error occurs during parameters initialization.</exception>
        void Init(IConnectorSettings settings);

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IRepository[] GetRepositories();

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IMetadataTemplate[] GetMetadataTemplates();

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IField[] GetFields(IMetadataTemplate metadataTemplate);

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IFolder GetRootFolder();

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IFolder[] GetChildFolders(IFolder folder);

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IFile Export(IDocument document);

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        IFile Export(IDocument document, IExportImageSavingOptions options);

        /// <exception cref="Exception">When error occurs while connecting or exchanging data with DMS repository.</exception>
        void ImportDataSet(IDataSet dataSet, DataSetType type);
    }
}
