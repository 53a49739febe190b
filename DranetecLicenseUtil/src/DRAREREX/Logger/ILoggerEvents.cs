/*
 * Defines the callback that receives each logged message as one text line.
 */
namespace DRAREREX.Logger
{
    interface ILoggerEvents
    {
        void WriteLine(string message);
    }
}
