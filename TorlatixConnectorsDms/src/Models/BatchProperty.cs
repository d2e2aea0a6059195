/*
 * One registration parameter of the exported document, sent with the creation job.
 */
namespace Torlatix.Connectors.Dms.Models
{
    public class BatchProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
