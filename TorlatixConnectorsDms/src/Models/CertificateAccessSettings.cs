/*
 * Certificate file path and password carried in the connection settings.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class CertificateAccessSettings
    {
        public string Path { get; set; }
        public string Password { get; set; }
    }
}
