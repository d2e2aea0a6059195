using System.Collections.Generic;

namespace Torlatix.Connectors.Dms.Models
{
    public class Field : Entity
    {
        public List<object> Values { get; set; } = new List<object>();

        /// <summary>
        /// Child fields; a field that has them is a group, not a leaf.
        /// </summary>
        public List<Field> Fields { get; set; }

        /// <summary>
        /// The single value of the field, or all of its values when it has several.
        /// </summary>
        public object ValuesAsObject => Values.Count == 1 ? Values[0] : Values.ToArray();
    }
}
