/*
 * Reads the file version from the version resource of the file an assembly was loaded from.
 */
using System.Diagnostics;
using System.Reflection;

namespace Torlatix.Extensions
{
    public static class AssemblyExtensions
    {
        public static string GetFileVersion(this Assembly assembly)
        {
            return FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
        }
    }
}
