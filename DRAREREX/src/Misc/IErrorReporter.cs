/*
 * Declares one event that hands a raised exception to subscribers.
 */
using System;

namespace DRAREREX.Misc
{
    public interface IErrorReporter
    {
        event ContainingEventHandler<Exception> OnError;
    }
}
