using System;

namespace DRAREREX.Misc
{
    public static class GuidHelper
    {
        /// <summary>
        /// A random Guid whose last six bytes hold the current time, so Guids made later sort
        /// after earlier ones in the database.
        /// </summary>
        public static Guid CreateSequentialGUID()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            var time = BitConverter.GetBytes(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond);
            System.Array.Reverse(time);
            System.Array.Copy(time, 2, bytes, 10, 6);
            return new Guid(bytes);
        }
    }
}
