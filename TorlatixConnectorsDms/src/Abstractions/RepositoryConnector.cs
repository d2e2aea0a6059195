using System;
using System.Collections.Generic;
using Torlatix.Connectors.Dms.Models;
using Torlatix.Infrastructure.Logging;

namespace Torlatix.Connectors.Dms.Abstractions
{
    /// <summary>
    /// Base of every DMS connector. An operation that a connector does not override is not
    /// supported by it.
    /// </summary>
    public abstract class RepositoryConnector : IDisposable
    {
        public ILog Log { get; set; } = new NoneLog();

        protected RepositoryConnectionSettings ConnectionSettings { get; private set; }

        public virtual void Init(RepositoryConnectionSettings settings)
        {
            ConnectionSettings = settings;
        }

        public virtual IEnumerable<Repository> GetRepositories() => throw NotSupported(nameof(GetRepositories));

        public virtual IEnumerable<MetadataTemplate> GetMetadataTemplates() => throw NotSupported(nameof(GetMetadataTemplates));

        public virtual IEnumerable<Field> GetFields(MetadataTemplate template) => throw NotSupported(nameof(GetFields));

        public virtual Folder GetRootFolder() => throw NotSupported(nameof(GetRootFolder));

        public virtual IEnumerable<Folder> GetChildFolders(Folder folder) => throw NotSupported(nameof(GetChildFolders));

        public virtual File Create(Folder folder, DocumentCreationJob job) => throw NotSupported(nameof(Create));

        /// <summary>
        /// Gets the records of the named data set, each a map of field names to values.
        /// </summary>
        public virtual IEnumerable<IDictionary<string, string>> GetDataSetRecords(string dataSetName) => throw NotSupported(nameof(GetDataSetRecords));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private NotSupportedException NotSupported(string operation)
        {
            return new NotSupportedException($"The connector '{GetType().FullName}' does not support the operation '{operation}'.");
        }
    }
}
