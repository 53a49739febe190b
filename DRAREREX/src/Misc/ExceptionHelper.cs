using System;

namespace DRAREREX.Misc
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// Writes the exception with its inner exceptions and stack to the trace listeners.
        /// </summary>
        public static void Trace(this Exception e)
        {
            System.Diagnostics.Trace.TraceError(e == null ? "null exception" : e.ToString());
        }

        /// <summary>
        /// The messages of the exception and of its inner exceptions, outermost first.
        /// </summary>
        public static string ToString(Exception e)
        {
            var text = string.Empty;
            for (var inner = e; inner != null; inner = inner.InnerException)
            {
                text += (text.Length == 0 ? string.Empty : " ---> ") + inner.Message;
            }
            return text;
        }

        /// <summary>
        /// The innermost exception of the chain; the exception itself when it has no inner one.
        /// </summary>
        public static Exception InnerException(Exception e)
        {
            while (e != null && e.InnerException != null)
            {
                e = e.InnerException;
            }
            return e;
        }
    }
}
