/*
 * Logging contract the connectors write through, exposed to COM as a dual interface.
 */
using System.Runtime.InteropServices;

namespace Torlatix.Infrastructure.Logging
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILog
    {
        void WriteTrace(string message);
        void WriteInformation(string message);
        void WriteInformation(string format, params object[] args);
    }
}
