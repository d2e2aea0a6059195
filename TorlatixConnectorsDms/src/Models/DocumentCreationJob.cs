using System.Collections.Generic;

namespace Torlatix.Connectors.Dms.Models
{
    public class DocumentCreationJob
    {
        public string Name { get; set; }
        public string DocumentDefinition { get; set; }
        public MetadataTemplate Template { get; set; }
        public List<Field> Fields { get; set; }
        public List<BatchProperty> BatchProperties { get; set; }
        public List<FileContent> Content { get; set; }
        public NameConflictResolution NameConflictResolution { get; set; }

        /// <summary>
        /// The connector's own options, in the shape the connector reads them.
        /// </summary>
        public object CustomDmsSettings { get; set; }
    }
}
