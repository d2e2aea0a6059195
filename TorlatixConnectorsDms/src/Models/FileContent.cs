/*
 * Raw bytes of one exported file, such as a saved page image.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class FileContent
    {
        public byte[] Data { get; set; }
    }
}
