using System;
using System.ComponentModel;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Raises events safely: an event without subscribers is skipped.
    /// </summary>
    public static class CSU
    {
        public static void Call(this object sender, EventHandler handler)
        {
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Call<T>(this object sender, EventHandler<T> handler, T args)
        {
            handler?.Invoke(sender, args);
        }

        public static void Call<T>(this object sender, ContainingEventHandler<T> handler, T data)
        {
            handler?.Invoke(sender, new ContainingEventArgs<T>(data));
        }

        /// <summary>
        /// Raises the event on the invoker's thread without waiting for the handlers.
        /// </summary>
        public static void DoBeginInvoke<T>(ISynchronizeInvoke invoker, ContainingEventHandler<T> handler, object sender, ContainingEventArgs<T> e)
        {
            if (handler != null)
            {
                invoker.BeginInvoke(handler, new[] { sender, e });
            }
        }
    }
}
