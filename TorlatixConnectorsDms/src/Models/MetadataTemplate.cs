/*
 * A repository metadata template; connectors list its fields through GetFields.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class MetadataTemplate : Entity
    {
    }
}
