/*
 * NewName is 0, so it is the value a field holds when nothing is set.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    public enum NameConflictResolution
    {
        NewName = 0,
        NewVersion = 1
    }
}
