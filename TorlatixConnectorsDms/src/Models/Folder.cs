/*
 * A repository folder, identified by the id and name it inherits.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class Folder : Entity
    {
    }
}
