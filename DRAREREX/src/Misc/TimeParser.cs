using System;
using System.Globalization;

namespace DRAREREX.Misc
{
    public static class TimeParser
    {
        /// <summary>
        /// A date and time written in the invariant culture, such as "2012-12-31" or
        /// "12/31/2012 23:59", taken as UTC.
        /// </summary>
        public static DateTime Parse(string text)
        {
            return DateTime.Parse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
    }
}
