/*
 * Argument guards return the value unchanged or throw, so a check can wrap an expression inline,
 * and Limit pins a comparable value into a closed range.
 */
using System;

namespace DRAREREX.Misc
{
    public static class ParameterHelper
    {
        #region CheckNull<T>

        public static T CheckNull<T>(this T entity)
        {
            return CheckNull(entity, typeof(T).FullName);
        }

        /// <summary>
        /// The exception names the given string. For non-nullable value types the null test is
        /// always false, so they pass straight through.
        /// </summary>
        public static T CheckNull<T>(this T entity, string name)
        {
            if (entity == null) throw new ArgumentNullException(name);
            return entity;
        }

        #endregion

        #region CheckString

        public static string CheckString(string value)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException();
            return value;
        }

        #endregion

        #region CheckInt

        /// <summary>
        /// The range is half-open, with min included and max excluded: min 0 and max 10 accept 0 to
        /// 9 and reject 10.
        /// </summary>
        public static int CheckInt(int value, int min, int max)
        {
            if (value < min || value >= max)
                throw new ArgumentOutOfRangeException();
            return value;
        }

        public static int CheckInt(int value, int max)
        {
            return CheckInt(value, 0, max);
        }

        #endregion

        #region Limit

        /// <summary>
        /// Both bounds are included: Limit(15, 0, 10) gives 10 and Limit(-3, 0, 10) gives 0.
        /// </summary>
        public static T Limit<T>(T value, T min, T max) where T : IComparable<T>
        {
            return value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;
        }

        #endregion
    }
}
