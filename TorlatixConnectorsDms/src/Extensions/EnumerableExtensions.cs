using System.Collections.Generic;
using System.Linq;

namespace Torlatix.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Appends one item to a sequence.
        /// </summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> source, T item)
        {
            return source.Concat(new[] { item });
        }
    }
}
