using System;
using System.Text;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Base64 of UTF-8 text; null and empty input give null.
    /// </summary>
    public static class StringEncoder
    {
        public static string EncodeBase64(string text)
        {
            return string.IsNullOrEmpty(text) ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string DecodeBase64(string encoded)
        {
            return string.IsNullOrEmpty(encoded) ? null : Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }
    }
}
