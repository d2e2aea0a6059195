using System.Collections.Generic;
using System.Linq;
using Torlatix.Connectors.Dms.Models;

namespace Torlatix.Connectors.Dms.Infrastructure.Extensions
{
    public static class FieldExtensions
    {
        /// <summary>
        /// Turns a field tree into its leaf fields, in order.
        /// </summary>
        public static IEnumerable<Field> Flatten(this IEnumerable<Field> fields)
        {
            return fields.SelectMany(field => field.Fields != null && field.Fields.Any()
                ? field.Fields.Flatten()
                : new[] { field });
        }
    }
}
