/*
 * A repository on the server, as listed by GetRepositories.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class Repository : Entity
    {
    }
}
