/*
 * Looks up one key in an INI file given on the command line, then shows a number's bytes under
 * both byte orders, then fills a queue from several threads and drains it. The three demos share
 * no state and run one after another. A wrong argument count prints usage and returns 1 before any
 * of them runs.
 */
using System;
using System.IO;
using System.Threading;
using SwissArmyKnife;
using SwissArmyKnife.Collections.Concurrent;
using SwissArmyKnife.Conversion;
using SwissArmyKnife.Conversion.Interfaces;
using SwissArmyKnife.IO;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: <file.ini> <section> <key>");
                return 1;
            }

            var ini = new IniParser(args[0]);
            Console.WriteLine($"[{args[1]}] {args[2]} = {ini.GetValue(args[1], args[2], "(not found)")}");

            // 3000000000 is above int.MaxValue, so it must be a uint. In hex it is 0xB2D05E00, so
            // big-endian bytes print as B2-D0-5E-00 and little-endian as 00-5E-D0-B2.
            const uint value = 3000000000;
            foreach (IEndianConverter converter in new IEndianConverter[] { new BigEndianConverter(), new LittleEndianConverter() })
            {
                byte[] bytes = converter.GetBytes(value);
                var reader = new BinaryReader(new MemoryStream(bytes));
                Console.WriteLine($"{converter.GetType().Name}: {value} -> {BitConverter.ToString(bytes)} -> {reader.ReadUInt32(converter)}");
            }

            var queue = new OneReadManyWriteQueue<string>();
            var threads = new Thread[4];
            for (int t = 0; t < threads.Length; t++)
            {
                // The for loop has one variable t for every pass, so each lambda copies it here to
                // keep its own writer number.
                int writer = t;
                threads[t] = new Thread(() =>
                {
                    for (int i = 0; i < 25; i++)
                        queue.Enqueue(writer + ":" + i);
                });
                threads[t].Start();
            }
            // All writers are joined before draining, because Dequeue's null is taken as the end;
            // the count should then be 4 × 25 = 100.
            foreach (var thread in threads)
                thread.Join();

            int count = 0;
            while (queue.Dequeue() != null)
                count++;
            Console.WriteLine($"Queue: {count} items dequeued, IsEmpty = {queue.IsEmpty}");
            return 0;
        }
    }
}
