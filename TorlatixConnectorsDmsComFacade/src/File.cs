/*
 * COM wrapper over a core file; Export returns one around the connector's result, and the
 * parameterless constructor wraps an empty file.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class File : EntityWrapper<Models.File>, IFile
    {
        public File()
        {
        }

        public File(Models.File raw)
            : base(raw)
        {
        }
    }
}
