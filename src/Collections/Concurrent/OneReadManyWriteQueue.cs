/*
 * Holds non-null references in first-in first-out order across linked segments of 32 slots each.
 * Writers claim a slot by atomically incrementing the tail segment's high index, and the writer
 * that claims the last slot links a new segment and makes it the tail. A single reader consumes
 * slots in order from the head segment and moves the head to the next segment after reading that
 * segment's last slot. Dequeue returns null when the head has no claimed slot.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SwissArmyKnife.Collections.Concurrent
{
    public class OneReadManyWriteQueue<T> where T : class
    {
        private class Segment
        {
            private struct Element
            {
                public T Instance;
            }

            private const int SegmentSize = 32;

            private readonly OneReadManyWriteQueue<T> _queue;
            private readonly Element[] _array = new Element[SegmentSize];
            private int _low;
            /// <summary>
            /// Index of the last claimed slot; it starts at -1 so the first Increment yields 0, and
            /// racing writers can push it past 31.
            /// </summary>
            private int _high = -1;

            private volatile Segment _next;

            public bool IsEmpty => _low > _high;
            public Segment Next => _next;

            public Segment(OneReadManyWriteQueue<T> queue)
            {
                _queue = queue;
            }

            public bool TryAppend(T instance)
            {
                if (_high >= SegmentSize - 1)
                {
                    return false;
                }
                int newHigh = Interlocked.Increment(ref _high);

                // Several writers can pass the check above at once; those whose increment lands
                // past 31 fail, and Enqueue retries on the next tail.
                if (newHigh >= SegmentSize)
                {
                    // full
                    return false;
                }

                this._array[newHigh].Instance = instance;

                // Only the writer holding index 31 reaches this, so each full segment gets exactly
                // one successor.
                if (newHigh == SegmentSize - 1)
                {
                    Grow();
                }
                return true;
            }

            private void Grow()
            {
                var segment = new Segment(_queue);
                _next = segment;
                _queue._tail = segment;
            }

            public T Remove()
            {
                // The clamp hides claims that overshot the end of the segment.
                int high = Math.Min(_high, SegmentSize - 1);
                if (_low > high)
                {
                    return null;
                }

                int low = _low++;

                SpinWait spin = new SpinWait();
                T ret;
                // A slot is claimed before its value is stored, so null means not yet written;
                // Enqueue rejects nulls to keep that meaning.
                while ((ret = Volatile.Read(ref _array[low].Instance)) == null)
                {
                    spin.SpinOnce();
                }

                _array[low].Instance = null;
                // Once slot 31 is read, the reader waits for Grow to publish the successor, then
                // moves the head to it.
                if (_low == SegmentSize)
                {
                    spin.Reset();
                    while (_next == null)
                    {
                        spin.SpinOnce();
                    }
                    this._queue._head = _next;
                }
                return ret;
            }
        }

        private Segment _head;
        private volatile Segment _tail;

        public bool IsEmpty
        {
            get
            {
                Segment head = Volatile.Read(ref _head);
                if (!head.IsEmpty)
                {
                    return false;
                }
                if (head.Next == null)
                {
                    return true;
                }
                SpinWait spin = new SpinWait();
                // When the head is empty but already has a successor, this re-reads the head until
                // it either holds unread slots or has no successor.
                for (; head.IsEmpty; head = Volatile.Read(ref _head))
                {
                    if (head.Next == null)
                    {
                        return true;
                    }

                    spin.SpinOnce();
                }

                return false;
            }
        }

        public OneReadManyWriteQueue()
        {
            this._head = new Segment(this);
            this._tail = _head;
        }

        public void Enqueue(T instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }
            SpinWait spin = new SpinWait();
            while (true)
            {
                // TryAppend fails on a full segment, so spin and re-read _tail until Grow replaces
                // it.
                if (_tail.TryAppend(instance))
                {
                    return;
                }
                spin.SpinOnce();
            }
        }

        public T Dequeue()
        {
            return _head.Remove();
        }
    }
}
