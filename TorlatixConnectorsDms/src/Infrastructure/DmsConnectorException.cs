using System;

namespace Torlatix.Connectors.Dms.Infrastructure
{
    /// <summary>
    /// Raised by a connector when an operation fails; the cause is the inner exception.
    /// </summary>
    public class DmsConnectorException : Exception
    {
        public DmsConnectorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
