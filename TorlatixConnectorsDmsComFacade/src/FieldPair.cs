/*
 * Holds one mapping between an AfcField name and a DmsField name, visible to COM and serializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FieldPair : IFieldPair
    {
        public FieldPair()
        {
            // Empty strings rather than null, so a fresh pair never returns null names.
            AfcField = string.Empty;
            DmsField = string.Empty;
        }

        public FieldPair(IFieldPair pair)
        {
            AfcField = pair.AfcField;
            DmsField = pair.DmsField;
        }

        public FieldPair(KeyValuePair<string, string> pair)
        {
            // A dictionary entry {"Total", "Amount"} gives AfcField "Total" and DmsField "Amount".
            AfcField = pair.Key;
            DmsField = pair.Value;
        }

        public string AfcField { get; set; }
        public string DmsField { get; set; }
    }
}
