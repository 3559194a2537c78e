using System.Collections.Generic;

namespace RenraVo.SimpleUi.Util
{
    /// A queue that holds at most `limit` items: enqueuing beyond that drops the oldest ones.
    public class FixedSizedQueue<T> : Queue<T>
    {
        public readonly int limit;

        public FixedSizedQueue(int limit)
        {
            this.limit = limit;
        }

        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            while (Count > limit) {
                Dequeue();
            }
        }
    }
}
