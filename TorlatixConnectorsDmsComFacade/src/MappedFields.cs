/*
 * Holds field pairs plus a DMS metadata template for COM callers. The interface view copies
 * incoming pairs into concrete FieldPair objects and exposes the template read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Torlatix.Connectors.Dms.Models;
using TORLATIX.FlexiCapture;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class MappedFields : IMappedFields
    {
        public MappedFields()
        {
            DmsMetadataTemplate = new MetadataTemplate();
            FieldPairs = new FieldPair[0];
        }

        public MappedFields(IDictionary<string, string> pairs) : this()
        {
            // Chains to this() first, so DmsMetadataTemplate starts as a new MetadataTemplate.
            FieldPairs = pairs.Select(p => new FieldPair(p)).ToArray();
        }

        public FieldPair[] FieldPairs { get; set; }
        public MetadataTemplate DmsMetadataTemplate { get; set; }
        #region Interface methods

        IFieldPair[] IMappedFields.FieldPairs {
            get
            {
                // Returns the same FieldPair[] through array covariance, so storing a
                // non-FieldPair element into it throws ArrayTypeMismatchException.
                return FieldPairs;
            }
            // Copies each element into a new FieldPair, so any IFieldPair implementation is
            // accepted; a null array throws from Select.
            set { FieldPairs = value.Select(p => new FieldPair(p)).ToArray(); }
        }

        IMetadataTemplate IMappedFields.DmsMetadataTemplate {
            get { return DmsMetadataTemplate; }
        }
        #endregion        
    }
}
