/*
 * Hands queued items to one handler on a dedicated background thread, one at a time in arrival
 * order. Enqueue and Dispose signal the waiting worker through the queue's monitor; the lock
 * guards both the queue and the disposed flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using log4net;

namespace Pridedor.Liger.Utils.Queue
{
    /// <summary>
    /// ワーカースレッド付きのキューです。
    /// Enqueueした要素を、登録したハンドラへ順番に１件ずつ渡します。
    /// Disposeの後、まだ渡していない要素は捨てます。
    /// </summary>
    /// <typeparam name="T">要素の型</typeparam>
    public class ThreadQueue<T> : IDisposable
    {
        /// <summary>
        /// Log4net
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ThreadQueue<T>));

        /// <summary>
        /// 要素
        /// </summary>
        private readonly Queue<T> queue = new Queue<T>();

        /// <summary>
        /// ハンドラ
        /// </summary>
        private readonly Action<T> handler;

        /// <summary>
        /// 停止フラグ
        /// </summary>
        private bool disposed;

        /// <summary>
        /// ハンドラを指定してワーカースレッドを開始します
        /// </summary>
        /// <param name="handler">要素を受け取るハンドラ</param>
        public ThreadQueue(Action<T> handler)
        {
            this.handler = handler;
            Thread worker = new Thread(Run);
            // A background thread does not keep the process alive, so items still queued at exit
            // are not handled.
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// 要素を追加します
        /// </summary>
        /// <param name="item">要素</param>
        public void Enqueue(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                Monitor.Pulse(queue);
            }
        }

        /// <summary>
        /// ワーカースレッドを停止します
        /// </summary>
        public void Dispose()
        {
            lock (queue)
            {
                disposed = true;
                queue.Clear();
                // PulseAll wakes the worker if it is waiting, so it sees disposed and returns.
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// ワーカースレッド
        /// </summary>
        private void Run()
        {
            while (true)
            {
                T item;
                lock (queue)
                {
                    // Waiting in a loop re-tests the condition after every wake; Wait releases the
                    // lock so Enqueue can proceed meanwhile.
                    while (queue.Count == 0 && !disposed)
                    {
                        Monitor.Wait(queue);
                    }
                    if (disposed)
                    {
                        return;
                    }
                    item = queue.Dequeue();
                }
                // The handler runs outside the lock, so producers are not blocked while an item is
                // handled, and an exception is only logged so the thread keeps going.
                try
                {
                    handler(item);
                }
                catch (Exception e)
                {
                    log.Error("ThreadQueueハンドラエラー", e);
                }
            }
        }
    }
}
