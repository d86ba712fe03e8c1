using System.Collections.Generic;
using System.Threading;

namespace Net2SrvBase
{
    /// <summary>
    /// A first-in first-out queue shared between threads; taking blocks until an item is there.
    /// </summary>
    public class MessageQueue<T>
    {
        private readonly Queue<T> items = new Queue<T>();

        public void A(T item)
        {
            lock (items)
            {
                items.Enqueue(item);
                Monitor.Pulse(items);
            }
        }

        public T B()
        {
            lock (items)
            {
                while (items.Count == 0)
                {
                    Monitor.Wait(items);
                }
                return items.Dequeue();
            }
        }
    }
}
