using System;

namespace DRAREREX.Framework.Utility.Logging
{
    /// <summary>
    /// Static class for add message in server DRAREREX log.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Every static method writes through this single rolling logger, whose file is
        /// DRAREREX.LOG.
        /// </summary>
        static Log()
        {
            _logger = new Log4NetRollingFile("DRAREREX");
        }

        /// <summary>
        /// Writes debug message.
        /// </summary>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Debug(string format, params object[] args)
        {
            // The text always goes through string.Format, even with no args, so literal braces
            // must be doubled as {{ }}, and a placeholder without a matching argument throws
            // FormatException.
            _logger.Debug(string.Format(format, args));
        }

        /// <summary>
        /// Writes debug message with exception details.
        /// </summary>
        /// <param name="e">Info about error.</param>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Debug(Exception e, string format, params object[] args)
        {
            // The exception is passed to the logger separately, so its details are written after
            // the formatted text.
            _logger.Debug(e, string.Format(format, args));
        }

        /// <summary>
        /// Writes information message.
        /// </summary>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Info(string format, params object[] args)
        {
            // Info lines carry the default layout, which has no level token; the other levels
            // include %p.
            _logger.Info(string.Format(format, args));
        }

        /// <summary>
        /// Writes information message with exception details.
        /// </summary>
        /// <param name="e">Info about error.</param>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Info(Exception e, string format, params object[] args)
        {
            _logger.Info(e, string.Format(format, args));
        }

        /// <summary>
        /// Writes warning message.
        /// </summary>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Warn(string format, params object[] args)
        {
            _logger.Warn(string.Format(format, args));
        }

        /// <summary>
        /// Writes warning message with exception details.
        /// </summary>
        /// <param name="e">Info about error.</param>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Warn(Exception e, string format, params object[] args)
        {
            _logger.Warn(e, string.Format(format, args));
        }

        /// <summary>
        /// Writes error message.
        /// </summary>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Error(string format, params object[] args)
        {
            // Error and Fatal messages share the same layout, so only the level token tells them
            // apart.
            _logger.Error(string.Format(format, args));
        }

        /// <summary>
        /// Writes error message.
        /// </summary>
        /// <param name="e">Info about error.</param>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Error(Exception e, string format, params object[] args)
        {
            _logger.Error(e, string.Format(format, args));
        }

        /// <summary>
        /// Writes fatal message.
        /// </summary>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Fatal(string format, params object[] args)
        {
            _logger.Fatal(string.Format(format, args));
        }

        /// <summary>
        /// Writes fatal message.
        /// </summary>
        /// <param name="e">Info about error.</param>
        /// <param name="format">Format of message.</param>
        /// <param name="args">Arguments for format.</param>
        public static void Fatal(Exception e, string format, params object[] args)
        {
            _logger.Fatal(e, string.Format(format, args));
        }

        private static ILogger _logger;
    }
}
