/*
 * Provides a process-wide static logging facade. Every call formats its message with string.Format
 * and forwards it, with an optional exception, to one rolling-file logger that the static
 * constructor creates under the name DRAREREX. ConversionLogPattern separately holds a layout
 * string for each of five levels and falls back to a shared default for any level that has none.
 */
using System;
using System.Collections.Generic;
using DRAREREX.Framework.Utility.Logging;

namespace DRAREREX.Framework.Utility.Logging
{
    public static class Log
    {
        private static ILogger _logger;
        /// <summary>
        /// Runs once before the first Log call; if the logger constructor throws, every later use
        /// of Log throws TypeInitializationException.
        /// </summary>
        static Log()
        {
            _logger = new Log4NetRollingFile("DRAREREX");
        }

        /// <summary>
        /// The text is formatted before the logger sees it, even if debug output is off; a null
        /// format throws, and literal braces must be doubled because string.Format parses them even
        /// with no args.
        /// </summary>
        public static void Debug(string format, params object[] args)
        {
            _logger.Debug(string.Format(format, args));
        }

        /// <summary>
        /// Same as the message-only overload, but the exception reaches the logger as its own
        /// argument instead of being merged into the text.
        /// </summary>
        public static void Debug(Exception e, string format, params object[] args)
        {
            _logger.Debug(e, string.Format(format, args));

        }

        public static void Info(string format, params object[] args)
        {
            _logger.Info(string.Format(format, args));
        }

        public static void Info(Exception e, string format, params object[] args)
        {
            _logger.Info(e, string.Format(format, args));

        }

        public static void Warn(string format, params object[] args)
        {
            _logger.Warn(string.Format(format, args));
        }

        public static void Warn(Exception e, string format, params object[] args)
        {
            _logger.Warn(e, string.Format(format, args));

        }

        public static void Error(string format, params object[] args)
        {
            _logger.Error(string.Format(format, args));
        }

        public static void Error(Exception e, string format, params object[] args)
        {
            _logger.Error(e, string.Format(format, args));

        }

        public static void Fatal(string format, params object[] args)
        {
            _logger.Fatal(string.Format(format, args));
        }

        public static void Fatal(Exception e, string format, params object[] args)
        {
            _logger.Fatal(e, string.Format(format, args));
        }

    }

    /// <summary>
    /// Stores layout strings keyed by the level names DEBUG, INFO, WARN, ERROR and FATAL; the
    /// Warning property uses the key WARN.
    /// </summary>
    class ConversionLogPattern
    {
        /// <summary>
        /// Read on every lookup rather than copied, so changing it later affects all levels that
        /// have no pattern of their own.
        /// </summary>
        public string Default;
        private Dictionary<string, string> ConversionPattern = new Dictionary<string, string>();

        public ConversionLogPattern(string DefaultConversion)
        {
            Default = DefaultConversion;
        }

        public string Debug
        {
            get
            {
                return GetConversionPattern("DEBUG");
            }
            set
            {
                SetConversionPattern("DEBUG", value);
            }
        }

        public string Info
        {
            get
            {
                return GetConversionPattern("INFO");
            }
            set
            {
                SetConversionPattern("INFO", value);
            }
        }

        public string Warning
        {
            get
            {
                return GetConversionPattern("WARN");
            }
            set
            {
                SetConversionPattern("WARN", value);
            }
        }

        public string Error
        {
            get
            {
                return GetConversionPattern("ERROR");
            }
            set
            {
                SetConversionPattern("ERROR", value);
            }
        }

        public string Fatal
        {
            get
            {
                return GetConversionPattern("FATAL");
            }
            set
            {
                SetConversionPattern("FATAL", value);
            }
        }

        /// <summary>
        /// Returns the stored pattern for the level, or Default when none is set; e.g. after Error
        /// = "%m" only Error returns "%m", while Debug still returns Default.
        /// </summary>
        private string GetConversionPattern(string pattern)
        {
            string def = Default;
            if (ConversionPattern.ContainsKey(pattern) && !string.IsNullOrEmpty(ConversionPattern[pattern]))
                return ConversionPattern[pattern];
            return def;
        }

        /// <summary>
        /// Null or empty is rejected, so a level's pattern can be replaced through the properties
        /// but never cleared back to the default.
        /// </summary>
        private void SetConversionPattern(string pattern, string value)
        {
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException();
            ConversionPattern[pattern] = value;

        }

    }
}
