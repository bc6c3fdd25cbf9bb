/*
 * Four threads each enqueue 50 items tagged with their writer number while this thread dequeues at
 * the same time. The test checks that every item arrives and that each writer's items arrive in
 * the order written. It then checks that the queue ends empty and rejects null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using SwissArmyKnife.Collections.Concurrent;
using Xunit;

namespace SwissArmyKnife.Tests
{
    public class OneReadManyWriteQueueTests
    {
        [Fact]
        public void OneReaderGetsEveryItemOfManyWritersInEachWritersOrder()
        {
            const int writers = 4, perWriter = 50;
            var queue = new OneReadManyWriteQueue<string>();
            var threads = new List<Thread>();
            for (int w = 0; w < writers; w++)
            {
                int writer = w;
                var thread = new Thread(() =>
                {
                    for (int i = 0; i < perWriter; i++)
                        queue.Enqueue(writer + ":" + i);
                });
                threads.Add(thread);
                thread.Start();
            }

            // Reads while the writers write, so the reader crosses segments as they are linked.
            var next = new int[writers];
            // The 30-second limit turns a lost item into a failure instead of an endless loop.
            var watch = Stopwatch.StartNew();
            for (int received = 0; received < writers * perWriter;)
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "the reader stopped receiving");
                string item = queue.Dequeue();
                // Null only means nothing is available yet, so the loop tries again until every
                // item is counted.
                if (item == null)
                    continue;
                string[] parts = item.Split(':');
                int writer = int.Parse(parts[0]);
                // next[writer] is the index expected next from that writer. Items from different
                // writers may interleave, but each writer's own items must come in order.
                Assert.Equal(next[writer]++, int.Parse(parts[1]));
                received++;
            }
            threads.ForEach(t => t.Join());

            // Every writer must have delivered all 50 items.
            Assert.All(next, n => Assert.Equal(perWriter, n));
            Assert.Null(queue.Dequeue());
            Assert.True(queue.IsEmpty);
            Assert.Throws<ArgumentNullException>(() => queue.Enqueue(null));
        }
    }
}
