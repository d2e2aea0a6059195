/*
 * A file a connector created in the repository, known by id and name.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class File : Entity
    {
    }
}
