/*
 * Wraps a Queue that, after each Enqueue, drops its oldest items until no more than size remain.
 * The indexer reads from oldest (0) to newest.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 固定长度的队列, 超出长度时丢掉最早的
/// </summary>
public class FixedSizeQueue<T>
{
    private readonly Queue<T> queue = new Queue<T>();
    private readonly int size;

    public FixedSizeQueue(int size)
    {
        this.size = size;
    }

    public int Count
    {
        get { return queue.Count; }
    }

    public T this[int index]
    {
        // ElementAt walks the queue, so the cost grows with the index.
        get { return queue.ElementAt(index); }
    }

    public void Enqueue(T item)
    {
        queue.Enqueue(item);
        // Example: with size 3, enqueueing a fourth item drops the first.
        while (queue.Count > size)
        {
            queue.Dequeue();
        }
    }

    public void Clear()
    {
        queue.Clear();
    }
}
