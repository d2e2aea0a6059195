/*
 * Host-facing facade over one loaded connector: each call forwards to the connector, wrapping
 * returned core objects in the facade's COM classes and unwrapping incoming ones through their Raw
 * property. Init stores the host settings and must come before Export, which reads the target
 * folder, field mapping, template and options from them. Export builds one DocumentCreationJob
 * from the document and those settings, optionally with page images saved through a temporary
 * folder, and ImportDataSet replaces a host data set with the connector's records. Casts such as
 * (Folder)folder require the host to pass back the facade's own wrapper classes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Torlatix.Connectors.Dms.Abstractions;
using Torlatix.Connectors.Dms.Models;
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Runs a connector for the host: loads 'Torlatix.Connectors.&lt;type&gt;.dll' from this assembly's
    /// folder, creates its RepoConnector, and turns the host's objects into the core's and back.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AfcDmsConnectorAdapter : IAfcDmsConnector
    {
        /// <summary>
        /// Created once in the constructor; every call goes to it, and Dispose disposes it.
        /// </summary>
        private readonly RepositoryConnector _connector;
        /// <summary>
        /// Set by Init and read by Export, so Init must run before any export.
        /// </summary>
        private IConnectorSettings _settings;

        /// <summary>
        /// The type name builds both the file and the class name: a type X loads
        /// Torlatix.Connectors.X.dll and creates Torlatix.Connectors.X.RepoConnector. GetType with
        /// true throws when the class is missing, and the cast throws unless the class derives from
        /// RepositoryConnector.
        /// </summary>
        public AfcDmsConnectorAdapter(DmsConnectorType type)
        {
            var folder = Path.GetDirectoryName(typeof(AfcDmsConnectorAdapter).Assembly.Location);
            var assembly = Assembly.LoadFrom(Path.Combine(folder, $"Torlatix.Connectors.{type}.dll"));
            _connector = (RepositoryConnector)System.Activator.CreateInstance(assembly.GetType($"Torlatix.Connectors.{type}.RepoConnector", true));
        }

        /// <summary>
        /// Reads and sets the wrapped connector's log, so the host can plug in a log such as
        /// AfcLog.
        /// </summary>
        public ILog Log
        {
            get { return _connector.Log; }
            set { _connector.Log = value; }
        }

        /// <summary>
        /// Flattens the host settings into the core connection settings; the certificate settings
        /// are unwrapped to their Raw object, or stay null when the host gives none. Credentials
        /// are always created, even when the user name is empty.
        /// </summary>
        public void Init(IConnectorSettings settings)
        {
            _settings = settings;
            _connector.Init(new RepositoryConnectionSettings
            {
                Server = settings.Server,
                Repository = settings.Repository,
                Credentials = new Credentials { Username = settings.UserName, Password = settings.Password },
                CertificateAccessSettings = ((CertificateAccessSettings)settings.CertificateAccessSettings)?.Raw
            });
        }

        /// <summary>
        /// Each core repository becomes a wrapper around the same object, so Id or Name set through
        /// the wrapper write through to it.
        /// </summary>
        public IRepository[] GetRepositories()
        {
            return _connector.GetRepositories().Select(repository => new Repository(repository)).ToArray<IRepository>();
        }

        public IMetadataTemplate[] GetMetadataTemplates()
        {
            return _connector.GetMetadataTemplates().Select(template => new MetadataTemplate(template)).ToArray<IMetadataTemplate>();
        }

        /// <summary>
        /// The template must be the facade's MetadataTemplate wrapper; the connector sees only its
        /// Raw object.
        /// </summary>
        public IField[] GetFields(IMetadataTemplate metadataTemplate)
        {
            return _connector.GetFields(((MetadataTemplate)metadataTemplate).Raw).Select(field => new Field(field)).ToArray<IField>();
        }

        public IFolder GetRootFolder()
        {
            return new Folder(_connector.GetRootFolder());
        }

        /// <summary>
        /// The parent must be the facade's Folder wrapper; each child the connector returns is
        /// wrapped in turn.
        /// </summary>
        public IFolder[] GetChildFolders(IFolder folder)
        {
            return _connector.GetChildFolders(((Folder)folder).Raw).Select(child => new Folder(child)).ToArray<IFolder>();
        }

        /// <summary>
        /// Without saving options the job carries no content, only the name, fields and batch
        /// properties.
        /// </summary>
        public IFile Export(IDocument document)
        {
            return Export(document, null);
        }

        /// <summary>
        /// With options, the document's pages go with it as image files, one a page.
        /// </summary>
        public IFile Export(IDocument document, IExportImageSavingOptions options)
        {
            // For definition 'Invoice' and a format of Tif the name is 'Invoice.Tif'; without
            // options it is just 'Invoice'. Each mapped pair becomes a core field named after the
            // DMS field, holding every value the document has for the captured field, and each
            // registration parameter becomes one batch property.
            var job = new DocumentCreationJob
            {
                Name = options == null ? document.DefinitionName : document.DefinitionName + "." + options.Format,
                DocumentDefinition = document.DefinitionName,
                Template = ((MetadataTemplate)_settings.MappedFields.DmsMetadataTemplate).Raw,
                Fields = _settings.MappedFields.FieldPairs
                    .Select(pair => new Models.Field { Name = pair.DmsField, Values = document.GetFieldValues(pair.AfcField).ToList<object>() })
                    .ToList(),
                BatchProperties = document.RegistrationParameters
                    .Select(parameter => new BatchProperty { Name = parameter.Key, Value = parameter.Value })
                    .ToList(),
                Content = options == null ? null : SavePages(document, options),
                CustomDmsSettings = _settings.CustomDmsSettings,
                NameConflictResolution = (Models.NameConflictResolution)_settings.NameConflictResolution
            };

            // With no target folder in the settings, the connector receives a null folder.
            return new File(_connector.Create(((Folder)_settings.TargetFolder)?.Raw, job));
        }

        /// <summary>
        /// The enum name of the type is the data set name passed to the connector.
        /// GetDataSetRecords is called before the data set is cleared, so if that call throws, the
        /// existing records remain.
        /// </summary>
        public void ImportDataSet(IDataSet dataSet, DataSetType type)
        {
            var records = _connector.GetDataSetRecords(type.ToString());
            dataSet.ClearRecords();
            foreach (var record in records)
            {
                dataSet.AddRecord(record);
            }
        }

        public void Dispose()
        {
            _connector.Dispose();
        }

        /// <summary>
        /// Each page is saved into a fresh folder under the temp path, named by its one-based
        /// number and the format, e.g. page index 0 with format Tif gives '1.Tif', then read back
        /// into memory. ToList runs the whole query inside the try, so every file is read before
        /// the finally deletes the folder and its contents, also when a save fails.
        /// </summary>
        private static List<FileContent> SavePages(IDocument document, IExportImageSavingOptions options)
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                return Enumerable.Range(0, document.PageCount).Select(index =>
                {
                    var path = Path.Combine(folder, (index + 1) + "." + options.Format);
                    document.SavePageAs(index, path, options);
                    return new FileContent { Data = System.IO.File.ReadAllBytes(path) };
                }).ToList();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
