// Stand-in for the FlexiCapture host's script interfaces, which can't be had here: only the members
// the facade calls.
using System.Collections.Generic;

namespace TORLATIX.FlexiCapture
{
    public interface IProcessingCallback
    {
        void ReportMessage(string message);
    }

    public interface IDocumentDefinitionInfo
    {
        string Name { get; }
    }

    public interface IExportImageSavingOptions
    {
        /// <summary>
        /// The image file format, as its file extension.
        /// </summary>
        string Format { get; }
    }

    public interface IDocument
    {
        string DefinitionName { get; }

        /// <summary>
        /// The batch registration parameters, by name.
        /// </summary>
        IDictionary<string, string> RegistrationParameters { get; }

        /// <summary>
        /// The values of the named field; a repeating field has several.
        /// </summary>
        string[] GetFieldValues(string fieldName);

        int PageCount { get; }

        void SavePageAs(int pageIndex, string path, IExportImageSavingOptions options);
    }

    public interface IDataSet
    {
        void ClearRecords();

        void AddRecord(IDictionary<string, string> record);
    }
}
