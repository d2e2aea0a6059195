/*
 * COM wrapper exposing a core field's id and name; the parameterless constructor wraps a new empty
 * field.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Field : EntityWrapper<Models.Field>, IField
    {
        public Field()
        {
        }

        public Field(Models.Field raw)
            : base(raw)
        {
        }
    }
}
