using System;

namespace DRAREREX.Misc
{
    public delegate void ContainingEventHandler<T>(object sender, ContainingEventArgs<T> e);

    /// <summary>
    /// Event arguments that carry one value of any type.
    /// </summary>
    public class ContainingEventArgs<T> : EventArgs
    {
        public ContainingEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
