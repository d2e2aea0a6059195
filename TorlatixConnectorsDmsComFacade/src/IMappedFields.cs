/*
 * COM view of the field mapping: pairs of captured and DMS fields, and the target metadata
 * template.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMappedFields
    {
        IFieldPair[] FieldPairs { get; set; }
        IMetadataTemplate DmsMetadataTemplate { get; }
    }
}
