/*
 * User name and password a connector signs in with; Validator checks only the name.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class Credentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
