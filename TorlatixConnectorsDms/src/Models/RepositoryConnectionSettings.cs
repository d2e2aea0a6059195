/*
 * Connection data a connector gets in Init: server address, repository name, credentials and
 * certificate access.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class RepositoryConnectionSettings
    {
        public string Server { get; set; }
        public string Repository { get; set; }
        public Credentials Credentials { get; set; }
        public CertificateAccessSettings CertificateAccessSettings { get; set; }
    }
}
