/*
 * Checks how ThreadQueue delivers items. Items reach the handler in enqueue order, on one worker
 * thread that is not the test thread. An exception from the handler loses only that item. Dispose
 * discards items that are still waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Pridedor.Liger.Utils.Queue;
using Xunit;

namespace Utils.Tests
{
    public class ThreadQueueTests
    {
        [Fact]
        public void HandsItemsToTheHandlerInOrderOnItsOwnThread()
        {
            var seen = new List<int>();
            var threads = new HashSet<int>();
            var done = new ManualResetEvent(false);
            var queue = new ThreadQueue<int>(i =>
            {
                threads.Add(Thread.CurrentThread.ManagedThreadId);
                // Item 3 throws, so the expected sequence is 1 to 200 without 3, which shows later
                // items still arrive.
                if (i == 3) throw new InvalidOperationException("one bad item");
                seen.Add(i);
                // 200 is the last item enqueued, so setting done marks the whole run as handled.
                if (i == 200) done.Set();
            });

            for (int i = 1; i <= 200; i++) queue.Enqueue(i);

            Assert.True(done.WaitOne(5000));
            queue.Dispose();
            Assert.Equal(Enumerable.Range(1, 200).Where(i => i != 3), seen);
            Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, threads);
            // Exactly one thread id shows that every item ran on the same worker.
            Assert.Single(threads);
        }

        [Fact]
        public void DisposeDropsTheItemsNotYetHandled()
        {
            var release = new ManualResetEvent(false);
            var started = new ManualResetEvent(false);
            int handled = 0;
            var queue = new ThreadQueue<int>(i =>
            {
                started.Set();
                // The handler blocks on item 1 until release is set, which keeps item 2 queued
                // while Dispose runs.
                release.WaitOne();
                Interlocked.Increment(ref handled);
            });
            queue.Enqueue(1);
            queue.Enqueue(2);
            Assert.True(started.WaitOne(5000));

            queue.Dispose();
            release.Set();
            // If item 2 were still handled, 200 ms would let the worker reach it. handled staying
            // at 1 shows it was dropped.
            Thread.Sleep(200);

            Assert.Equal(1, handled);
        }
    }
}
