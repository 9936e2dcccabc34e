using System.Collections.Generic;
using System.Linq;

namespace Order.Common
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Массив элементов последовательности; null для null.
        /// </summary>
        public static T[] ToArrayOrNull<T>(this IEnumerable<T> source)
        {
            return source == null ? null : source.ToArray();
        }
    }
}
