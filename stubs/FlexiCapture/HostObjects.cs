// Stand-in for the FlexiCapture host's objects: plain classes that play the host's part for the
// example and the tests.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.FlexiCapture
{
    /// <summary>
    /// Prints each message the facade reports.
    /// </summary>
    public class ProcessingCallback : IProcessingCallback
    {
        private readonly TextWriter _writer;

        public ProcessingCallback(TextWriter writer)
        {
            _writer = writer;
        }

        public void ReportMessage(string message)
        {
            _writer.WriteLine(message);
        }
    }

    public class DocumentDefinitionInfo : IDocumentDefinitionInfo
    {
        public DocumentDefinitionInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class ExportImageSavingOptions : IExportImageSavingOptions
    {
        public string Format { get; set; } = "png";
    }

    /// <summary>
    /// A document of the named definition with named field values and one image file a page.
    /// </summary>
    public class Document : IDocument
    {
        private readonly ILookup<string, string> _fields;
        private readonly string[] _pageFiles;

        public Document(string definitionName, IEnumerable<KeyValuePair<string, string>> fieldValues, params string[] pageFiles)
        {
            DefinitionName = definitionName;
            _fields = fieldValues.ToLookup(pair => pair.Key, pair => pair.Value);
            _pageFiles = pageFiles;
        }

        public string DefinitionName { get; }

        public IDictionary<string, string> RegistrationParameters { get; } = new Dictionary<string, string>();

        public string[] GetFieldValues(string fieldName)
        {
            if (!_fields.Contains(fieldName))
            {
                throw new KeyNotFoundException($"The document has no field '{fieldName}'.");
            }

            return _fields[fieldName].ToArray();
        }

        public int PageCount => _pageFiles.Length;

        /// <summary>
        /// Any file serves as a page image: it is saved as it is.
        /// </summary>
        public void SavePageAs(int pageIndex, string path, IExportImageSavingOptions options)
        {
            File.Copy(_pageFiles[pageIndex], path, true);
        }
    }
}
