/*
 * COM wrapper over a core folder; the adapter unwraps it through Raw when the host passes it back,
 * and the parameterless constructor wraps an empty folder.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Folder : EntityWrapper<Models.Folder>, IFolder
    {
        public Folder()
        {
        }

        public Folder(Models.Folder raw)
            : base(raw)
        {
        }
    }
}
