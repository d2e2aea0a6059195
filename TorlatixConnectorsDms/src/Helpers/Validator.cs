/*
 * Checks connector inputs before use and throws ArgumentNullException or ArgumentException naming
 * the failing parameter, with a suffix such as '.Server' for a nested value. The settings check
 * runs in the order null, server address, credentials, repository, so the first rule that fails is
 * the one reported.
 */
using System;
using Torlatix.Connectors.Dms.Models;

namespace Torlatix.Infrastructure.Helpers
{
    /// <summary>
    /// Checks the parameters a connector is given; a failure is an argument exception naming the
    /// parameter.
    /// </summary>
    public class Validator
    {
        public static Validator Default { get; } = new Validator();

        public void ValidateParam(RepositoryConnectionSettings settings, string paramName, bool credentialsRequired, bool repositoryRequired)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(paramName);
            }

            // A relative or malformed address such as 'server/path' fails here, and so does a null
            // server.
            if (!Uri.IsWellFormedUriString(settings.Server, UriKind.Absolute))
            {
                throw new ArgumentException("The server address must be an absolute address.", paramName + ".Server");
            }

            // Only the user name is checked: null credentials count as missing, and a blank
            // password passes.
            if (credentialsRequired && string.IsNullOrWhiteSpace(settings.Credentials?.Username))
            {
                throw new ArgumentException("Credentials are required.", paramName + ".Credentials");
            }

            if (repositoryRequired)
            {
                // Reuses the string check, so a blank repository is reported under
                // 'paramName.Repository'.
                ValidateParam(settings.Repository, paramName + ".Repository");
            }
        }

        /// <summary>
        /// Only a null job is rejected here; the method is virtual and can be overridden.
        /// </summary>
        public virtual void ValidateParam(DocumentCreationJob job, string paramName)
        {
            if (job == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        public void ValidateParam(string value, string paramName)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("The value cannot be null or empty.", paramName);
            }
        }
    }
}
