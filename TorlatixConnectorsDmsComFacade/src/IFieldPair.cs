using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Maps a captured field to a field of the DMS.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFieldPair
    {
        string AfcField { get; set; }
        string DmsField { get; set; }
    }
}
