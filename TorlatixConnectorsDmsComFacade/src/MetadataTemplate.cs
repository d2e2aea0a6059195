/*
 * COM wrapper over a core metadata template; GetFields and Export unwrap it through Raw, and its
 * parameterless constructor wraps a new empty template.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MetadataTemplate : EntityWrapper<Models.MetadataTemplate>, IMetadataTemplate
    {
        public MetadataTemplate()
        {
        }

        public MetadataTemplate(Models.MetadataTemplate raw)
            : base(raw)
        {
        }
    }
}
