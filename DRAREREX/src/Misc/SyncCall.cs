using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Turns a call that answers through events into a blocking call: Call starts the action and
    /// waits until OnCallComplete or OnCallError is raised.
    /// </summary>
    public class SyncCall<T>
    {
        private static readonly TimeSpan TIMEOUT = TimeSpan.FromMinutes(1);

        private readonly ManualResetEvent _answered = new ManualResetEvent(false);
        private T _result;
        private Exception _error;

        public void OnCallComplete(object sender, ContainingEventArgs<T> e)
        {
            answer(e.Data, null);
        }

        public void OnCallError(object sender, ContainingEventArgs<Exception> e)
        {
            answer(default(T), e.Data);
        }

        public T Call(Action action)
        {
            action();
            if (!_answered.WaitOne(TIMEOUT))
            {
                throw new TimeoutException("The call got no answer in " + TIMEOUT);
            }
            if (_error != null)
            {
                ExceptionDispatchInfo.Capture(_error).Throw();
            }
            return _result;
        }

        private void answer(T result, Exception error)
        {
            // The first answer wins.
            lock (_answered)
            {
                if (!_answered.WaitOne(0))
                {
                    _result = result;
                    _error = error;
                    _answered.Set();
                }
            }
        }
    }
}
