/*
 * COM view of a certificate path and password; the adapter casts it to a concrete class and reads
 * its Raw object.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICertificateAccessSettings
    {
        string Path { get; set; }
        string Password { get; set; }
    }
}
