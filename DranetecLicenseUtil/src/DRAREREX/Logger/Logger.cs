/*
 * Keeps one shared Logger that relays every WriteLine to each ILoggerEvents item its notification
 * base enumerates, in that order.
 */
using DRAREREX.Misc;

namespace DRAREREX.Logger
{
    internal class Logger :DRAREREXNotification<ILoggerEvents>, ILoggerEvents
    {
        private static Logger _instance = new Logger();
        public static Logger Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// With no items, the message is dropped.
        /// </summary>
        public void WriteLine(string message)
        {
            foreach (ILoggerEvents item in this)
            {
                item.WriteLine(message);
            }
        }
    }
}
