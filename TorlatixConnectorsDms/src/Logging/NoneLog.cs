namespace Torlatix.Infrastructure.Logging
{
    /// <summary>
    /// A log that drops every message.
    /// </summary>
    public class NoneLog : ILog
    {
        public void WriteTrace(string message)
        {
        }

        public void WriteInformation(string message)
        {
        }

        public void WriteInformation(string format, params object[] args)
        {
        }
    }
}
