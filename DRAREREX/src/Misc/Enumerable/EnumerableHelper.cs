using System;
using System.Collections.Generic;
using System.Linq;

namespace DRAREREX.Misc.Enumerable
{
    public static class EnumerableHelper
    {

        /// <summary>
        /// Lazy projection: the null checks run at call time, but the converter runs only when the
        /// result is enumerated, once per enumeration.
        /// </summary>
        public static IEnumerable<TOutput> ConvertAll<T, TOutput>(this IEnumerable<T> enumerable,
            Converter<T, TOutput> converter)
        {
            ParameterHelper.CheckNull(enumerable);
            ParameterHelper.CheckNull(converter);
            return enumerable.Select(o => converter(o));
        }

        /// <summary>
        /// Performs the specified action on each item within collection.
        /// </summary>
        /// <typeparam name="T">Collection type.</typeparam>
        /// <param name="enumerable">The collection.</param>
        /// <param name="action">The action performed.</param>
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            // Unlike the lazy projection above, this enumerates at once and an exception from the
            // action stops the loop.
            ParameterHelper.CheckNull(enumerable);
            ParameterHelper.CheckNull(action);
            foreach (T item in enumerable) action(item);
        }
    }
}
