/*
 * A process-wide singleton that forwards each WriteLine message to every ILoggerEvents item its
 * DRAREREXNotification base enumerates, in enumeration order.
 */
using DRAREREX.Misc;

namespace DRAREREX.Logger
{
    class Logger : DRAREREXNotification<DRAREREX.Logger.ILoggerEvents>,ILoggerEvents
    {
        public static Logger Instance
        {
            get
            {
                return _instance;
            }
        }

        #region ILoggerEvents Members

        public void WriteLine(string message)
        {
            foreach (ILoggerEvents loggerEvent in this)
                loggerEvent.WriteLine(message);
        }

        #endregion

        private static Logger _instance = new Logger();
    }
}
