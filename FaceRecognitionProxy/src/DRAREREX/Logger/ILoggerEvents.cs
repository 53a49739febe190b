namespace DRAREREX.Logger {
    /// <summary>
    /// Sink for log text lines.
    /// </summary>
    internal interface ILoggerEvents {
        /// <summary>
        /// Write message line
        /// </summary>
        /// <param name="message"></param>
        void WriteLine(string message);
    }
}
