using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DRAREREX.Misc
{
    /// <summary>
    /// A set of subscribers; adding, removing and walking it are safe from several threads, a walk
    /// going over the subscribers of that moment.
    /// </summary>
    public class DRAREREXNotification<T> : IEnumerable<T>
    {
        private readonly List<T> _subscribers = new List<T>();

        public void Add(T subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Add(subscriber);
            }
        }

        public void Remove(T subscriber)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(subscriber);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (_subscribers)
            {
                return _subscribers.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
