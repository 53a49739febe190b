using System;

namespace DRAREREX.Framework.Utility.Logging {
    /// <summary>
    /// Logging facade with a plain and an exception-taking overload for each level, from Debug up
    /// to Fatal.
    /// </summary>
    internal interface ILogger {
        /// <summary>
        ///     Configure logger before using it
        /// </summary>
        /// <param name="configFile"></param>
        void Configure(string configFile);

        /// <summary>
        ///     Debug log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Debug(Object logEntry);

        /// <summary>
        ///     Debug with exception.
        /// </summary>
        /// <param name="t">The exception.</param>
        /// <param name="logEntry">The log entry.</param>
        void Debug(Exception t, Object logEntry);
        
        /// <summary>
        ///     Info log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Info(Object logEntry);

        /// <summary>
        ///     Info with exception.
        /// </summary>
        /// <param name="t">The exception.</param>
        /// <param name="logEntry">The log entry.</param>
        void Info(Exception t, Object logEntry);
        
        /// <summary>
        ///     Warn log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Warn(Object logEntry);

        /// <summary>
        ///     Warn with exception.
        /// </summary>
        /// <param name="t">The exception.</param>
        /// <param name="logEntry">The log entry.</param>
        void Warn(Exception t, Object logEntry);
        
        /// <summary>
        ///     Error log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Error(Object logEntry);

        /// <summary>
        ///     Error with exception.
        /// </summary>
        /// <param name="t">The exception.</param>
        /// <param name="logEntry">The log entry.</param>
        void Error(Exception t, Object logEntry);
        
        /// <summary>
        ///     Fatal log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void Fatal(Object logEntry);

        /// <summary>
        ///     Fatal with exception.
        /// </summary>
        /// <param name="t">The exception.</param>
        /// <param name="logEntry">The log entry.</param>
        void Fatal(Exception t, Object logEntry);
    }
}
