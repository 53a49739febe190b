/*
 * An ILog that discards every message passed to TraceInfo.
 */
using RecognitionServer.Interfaces;

namespace RecognitionServer.Implementation
{
    public class DummyLog : ILog
    {
        #region ILog Members

        public void TraceInfo(string info)
        {
        }

        #endregion
    }
}
