/*
 * COM view of a metadata template's id and name, passed back to GetFields.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMetadataTemplate
    {
        string Id { get; set; }
        string Name { get; set; }
    }
}
