using System;

namespace DRAREREX.Framework.Utility.Logging
{
    /// <summary>
    /// Level logging contract; messages are object entries, with an optional exception attached.
    /// </summary>
    interface ILogger
    {
        void Configure(String configFile);

        /// <summary>
        /// Debug
        /// </summary>
        void Debug(Object logEntry);

        /// <summary>
        /// Debug
        /// </summary>
        void Debug(Exception t, Object logEntry);

        /// <summary>
        /// Info
        /// </summary>
        void Info(Object logEntry);

        /// <summary>
        /// Info
        /// </summary>
        void Info(Exception t, Object logEntry);

        /// <summary>
        /// Warn
        /// </summary>
        void Warn(Object logEntry);

        /// <summary>
        /// Warn
        /// </summary>
        void Warn(Exception t, Object logEntry);

        /// <summary>
        /// Error
        /// </summary>
        void Error(Object logEntry);

        /// <summary>
        /// Error
        /// </summary>
        void Error(Exception t, Object logEntry);

        /// <summary>
        /// Fatal
        /// </summary>
        void Fatal(Object logEntry);

        /// <summary>
        /// Fatal
        /// </summary>
        void Fatal(Exception t, Object logEntry);
    }
}
