/*
 * Runs queued delegates on background threads, highest priority first. Enqueue adds an item to the
 * queue for its priority under one shared lock, then wakes a waiting thread or starts a new one.
 * Each thread loops in Work, takes items through Dequeue and runs them outside the lock. The
 * counters threads, idle and queued change only under that lock. The caller keeps the
 * WorkItemResult, whose event is set when the item finishes or is cancelled before it starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NLog;

namespace Syrenix.SDK.Future
{
    /// <summary>
    /// A pool of background threads that runs queued work items by priority. Work items may wait
    /// on other work items, so a new thread starts whenever an item is queued and no thread is
    /// free; idle threads above the minimum end after a while.
    /// </summary>
    public static class FutureThreadPool
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A thread that times out while idle ends only if more than this many threads exist. The
        /// pool starts with no threads and grows only as items are queued.
        /// </summary>
        private const int MinThreads = 4;

        private const int IdleMilliseconds = 30000;

        private static readonly SortedDictionary<WorkItemPriority, Queue<WorkItemResult>> Queues =
            new SortedDictionary<WorkItemPriority, Queue<WorkItemResult>>();

        private static readonly object SyncRoot = new object();

        private static int threads;

        private static int idle;

        private static int queued;

        internal static IWorkItemResult Enqueue(Func<object> work, WorkItemPriority priority)
        {
            WorkItemResult item = new WorkItemResult(work);
            lock (SyncRoot)
            {
                Queue<WorkItemResult> queue;
                if (!Queues.TryGetValue(priority, out queue))
                {
                    queue = new Queue<WorkItemResult>();
                    Queues[priority] = queue;
                }
                queue.Enqueue(item);
                queued++;
                // A new thread starts when fewer threads are waiting than items are queued. With
                // no idle thread, the first item starts one; with two idle threads and one queued
                // item, a Pulse wakes one of them instead.
                if (idle < queued)
                {
                    threads++;
                    new Thread(Work) { IsBackground = true, Name = "Future-" + threads }.Start();
                }
                else
                {
                    Monitor.Pulse(SyncRoot);
                }
            }
            return item;
        }

        /// <summary>
        /// Waits until every given item is done.
        /// </summary>
        public static bool WaitAll(params IWaitableResult[] items)
        {
            foreach (IWaitableResult item in items)
            {
                item?.Wait(-1);
            }
            return true;
        }

        private static void Work()
        {
            while (true)
            {
                WorkItemResult item;
                lock (SyncRoot)
                {
                    while (0 == queued)
                    {
                        idle++;
                        // False means the wait timed out rather than being woken by Enqueue's
                        // Pulse.
                        bool signalled = Monitor.Wait(SyncRoot, IdleMilliseconds);
                        idle--;
                        if (!signalled && 0 == queued && threads > MinThreads)
                        {
                            threads--;
                            return;
                        }
                    }
                    item = Dequeue();
                }
                try
                {
                    // Runs outside the lock so other threads can queue and take items meanwhile. A
                    // cancelled item is still dequeued here and returns at once.
                    item.Run();
                }
                catch (Exception e)
                {
                    Logger.Error(e, "后台任务失败");
                }
            }
        }

        private static WorkItemResult Dequeue()
        {
            // The highest priority with anything queued goes first, in the order it was queued.
            WorkItemPriority top = WorkItemPriority.Low;
            bool found = false;
            // Keys come in ascending order from Low to Highest, so the last non-empty queue seen
            // has the highest priority.
            foreach (KeyValuePair<WorkItemPriority, Queue<WorkItemResult>> pair in Queues)
            {
                if (pair.Value.Count > 0)
                {
                    top = pair.Key;
                    found = true;
                }
            }
            queued--;
            return found ? Queues[top].Dequeue() : null;
        }

        private sealed class WorkItemResult : IWorkItemResult
        {
            private readonly ManualResetEvent done = new ManualResetEvent(false);

            private readonly Func<object> work;

            private object result;

            private int state; // 0 queued, 1 running, 2 done, 3 canceled

            public WorkItemResult(Func<object> work)
            {
                this.work = work;
            }

            public bool IsCompleted
            {
                get { return state >= 2; }
            }

            public bool IsCanceled
            {
                get { return 3 == state; }
            }

            public void Run()
            {
                // Only a queued item moves to running, so an item runs at most once and a
                // cancelled one (state 3) never starts.
                if (0 != Interlocked.CompareExchange(ref state, 1, 0))
                {
                    return;
                }
                try
                {
                    // When the work throws, result stays null.
                    result = work();
                }
                catch (Exception e)
                {
                    Logger.Error(e, "后台任务失败");
                }
                finally
                {
                    // Moves running to done unless Cancel marked the item meanwhile; the event is
                    // set either way so waiters wake.
                    Interlocked.CompareExchange(ref state, 2, 1);
                    done.Set();
                }
            }

            public bool Wait(int millisecondsTimeout)
            {
                return done.WaitOne(millisecondsTimeout);
            }

            public object GetResult()
            {
                return GetResult(-1);
            }

            public object GetResult(int millisecondsTimeout)
            {
                // Null covers a timeout, a cancelled or failed item and work that returned null.
                return Wait(millisecondsTimeout) ? result : null;
            }

            public bool Cancel()
            {
                // A running item is only marked; it is not stopped.
                int before = Interlocked.Exchange(ref state, 3);
                // The item had finished, so the done state is put back and the cancel fails.
                if (2 == before)
                {
                    state = 2;
                    return false;
                }
                // A queued item will not run, so the event is set here for waiters. The item stays
                // in its queue until a thread dequeues it and skips it.
                if (0 == before)
                {
                    done.Set();
                }
                return true;
            }
        }
    }
}
