/*
 * Routes connector log output to the host: trace and information messages both go to the same
 * ReportMessage callback, so the host receives them alike. The formatted overload builds the text
 * with string.Format before passing it on.
 */
using System.Runtime.InteropServices;
using TORLATIX.FlexiCapture;
using Torlatix.Infrastructure.Logging;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    /// <summary>
    /// Writes every message through the host's processing callback.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AfcLog : ILog
    {
        private readonly IProcessingCallback _callback;

        public AfcLog(IProcessingCallback callback)
        {
            _callback = callback;
        }

        public void WriteTrace(string message)
        {
            _callback.ReportMessage(message);
        }

        public void WriteInformation(string message)
        {
            _callback.ReportMessage(message);
        }

        public void WriteInformation(string format, params object[] args)
        {
            // A placeholder beyond the given arguments, such as {1} with one argument, makes
            // string.Format throw FormatException.
            WriteInformation(string.Format(format, args));
        }
    }
}
