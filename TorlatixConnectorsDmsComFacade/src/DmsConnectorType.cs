/*
 * Numbering starts at 1, so the default value 0 matches no named connector.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace Torlatix.Connectors.Dms.ComFacade
{
    [ComVisible(true)]
    public enum DmsConnectorType
    {
        Laserfiche = 1,
        Appian = 2,
        Xero = 3,
        MFiles = 4,
        Pega = 5,
        BluePrism = 6,
        UiPath = 7
    }
}
