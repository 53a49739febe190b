/*
 * Offers static logging calls and a per-level pattern table. Each Log method formats its text with
 * String.Format and hands the result to one shared rolling-file ILogger built in the static
 * constructor. ConversionLogPattern keeps a log4net pattern per level name, which the rolling-file
 * logger reads before every write, and falls back to its default for any level never set.
 */
using System;
using System.Collections.Generic;

namespace DRAREREX.Framework.Utility.Logging
{
    /// <summary>
    /// Static facade over a single rolling file logger named "DRAREREX" that formats the message
    /// before passing it on.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Set only by the static constructor, so every Log call goes to this one logger.
        /// </summary>
        static ILogger _logger;

        /// <summary>
        /// Created on first use of Log, so "DRAREREX.LOG" is opened relative to the current
        /// directory at that moment.
        /// </summary>
        static Log()
        {
            _logger = new Log4NetRollingFile("DRAREREX");
        }

        #region Logger methods
        public static void Debug(string format, params object[] args)
        {
            // The text is formatted before it reaches the logger, so a format naming an index past
            // args, such as "{1}" with one argument, throws FormatException here and nothing is
            // written.
            _logger.Debug(String.Format(format, args));
        }

        public static void Debug(Exception e, string format, params object[] args)
        {
            _logger.Debug(e, String.Format(format, args));
        }

        public static void Info(string format, params object[] args)
        {
            _logger.Info(String.Format(format, args));
        }

        public static void Info(Exception e, string format, params object[] args)
        {
            _logger.Info(e, String.Format(format, args));
        }

        public static void Warn(string format, params object[] args)
        {
            _logger.Warn(String.Format(format, args));
        }

        public static void Warn(Exception e, string format, params object[] args)
        {
            _logger.Warn(e, String.Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            _logger.Error(String.Format(format, args));
        }

        public static void Error(Exception e, string format, params object[] args)
        {
            _logger.Error(e, String.Format(format, args));
        }

        public static void Fatal(string format, params object[] args)
        {
            _logger.Fatal(String.Format(format, args));
        }

        public static void Fatal(Exception e, string format, params object[] args)
        {
            _logger.Fatal(e, String.Format(format, args));
        }
        #endregion
    }

    class ConversionLogPattern
    {
        public string Default;
        public ConversionLogPattern(string DefaultConversion)
        {
            Default = DefaultConversion;
        }

        /// <summary>
        /// Keyed by the level names DEBUG, INFO, WARN, ERROR and FATAL used by the properties
        /// below.
        /// </summary>
        Dictionary<string, string> ConversionPattern = new Dictionary<string, string>();
        public string Debug
        {
            get { return GetConversionPattern("DEBUG"); }
            set { SetConversionPattern("DEBUG", value); }
        }

        public string Info
        {
            get { return GetConversionPattern("INFO"); }
            set { SetConversionPattern("INFO", value); }
        }

        public string Warning
        {
            get { return GetConversionPattern("WARN"); }
            set { SetConversionPattern("WARN", value); }
        }

        public string Error
        {
            get { return GetConversionPattern("ERROR"); }
            set { SetConversionPattern("ERROR", value); }
        }

        public string Fatal
        {
            get { return GetConversionPattern("FATAL"); }
            set { SetConversionPattern("FATAL", value); }
        }

        string GetConversionPattern(string pattern)
        {
            string _defaultValue = Default;
            // For example, with Default "[%t %d] %m" and only Debug set, reading Info returns "[%t
            // %d] %m".
            if (ConversionPattern.ContainsKey(pattern) && !String.IsNullOrEmpty(ConversionPattern[pattern]))
            {
                return ConversionPattern[pattern];
            }

            return _defaultValue;
        }

        void SetConversionPattern(string pattern, string value)
        {
            // An empty value is rejected, so once a level is set it can be changed but never
            // cleared back to Default.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentException();

            ConversionPattern[pattern] = value;
        }
    }

}
