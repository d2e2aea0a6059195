/*
 * Selects which data set ImportDataSet loads: BusinessUnits is 0 and Vendors is 1.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    public enum DataSetType
    {
        BusinessUnits,
        Vendors
    }
}
