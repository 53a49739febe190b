using System;
using System.Collections.Generic;

namespace DRAREREX.Misc.Array
{
    /// <summary>
    /// Array operations that return a new array and take a null array as empty.
    /// </summary>
    public static class ArrayHelper
    {
        public static T[] Add<T>(this T[] array, T item)
        {
            return Add(array, new[] { item });
        }

        /// <summary>
        /// Null items add nothing.
        /// </summary>
        public static T[] Add<T>(this T[] array, T[] items)
        {
            var result = new List<T>(array ?? new T[0]);
            result.AddRange(items ?? new T[0]);
            return result.ToArray();
        }

        /// <summary>
        /// Removes every element equal to the item; a null item removes the null elements.
        /// </summary>
        public static T[] Remove<T>(this T[] array, T item)
        {
            return Remove(array, element => Equals(element, item));
        }

        public static T[] Remove<T>(this T[] array, Predicate<T> match)
        {
            return array == null ? null : System.Array.FindAll(array, element => !match(element));
        }

        public static T Find<T>(this T[] array, Predicate<T> match)
        {
            return array == null ? default(T) : System.Array.Find(array, match);
        }

        public static TOutput[] ConvertAll<T, TOutput>(this T[] array, Converter<T, TOutput> converter)
        {
            return array == null ? null : System.Array.ConvertAll(array, converter);
        }

        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            if (array != null)
            {
                System.Array.ForEach(array, action);
            }
        }
    }
}
