/*
 * How a name clash is handled; the adapter casts the host's setting by number.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public enum NameConflictResolution
    {
        NewName = 0,
        NewVersion = 1
    }
}
