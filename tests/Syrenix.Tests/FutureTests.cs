/*
 * Checks the FutureUtils queue. Six items return 1 to 6 after a short sleep, and a seventh waits
 * for them all and sums their results to 21. A high-priority action blocked on an unset event
 * shows a timed GetResult returning null while it runs, and the untimed call waiting and then
 * giving null.
 */
using System.Threading;
using Syrenix.SDK.Future;
using Xunit;

namespace Syrenix.Tests
{
    public class FutureTests
    {
        [Fact]
        public void WorkItemWaitingOnOtherWorkItemsFinishesWithItsValue()
        {
            IWorkItemResult[] parts = new IWorkItemResult[6];
            for (int i = 0; i < parts.Length; i++)
            {
                int n = i + 1;
                parts[i] = FutureUtils.QueueWorkItem(state =>
                {
                    Thread.Sleep(50);
                    return n;
                });
            }
            IWorkItemResult total = FutureUtils.QueueWorkItem(state =>
            {
                FutureThreadPool.WaitAll(parts);
                int sum = 0;
                foreach (IWorkItemResult part in parts)
                {
                    sum += (int)part.GetResult();
                }
                return sum;
            });

            Assert.Equal(21, total.GetResult(10000));
            Assert.True(total.IsCompleted);
        }

        [Fact]
        public void GetResultWithTimeoutReturnsNullWhileRunningAndActionGivesNull()
        {
            // The action cannot finish until Set, so the first timed check cannot race its
            // completion.
            ManualResetEvent release = new ManualResetEvent(false);
            IWorkItemResult slow = FutureUtils.QueueWorkItem(() => { release.WaitOne(); }, WorkItemPriority.High);

            Assert.Null(slow.GetResult(100));
            Assert.False(slow.IsCompleted);
            release.Set();
            Assert.Null(slow.GetResult());
            Assert.True(slow.IsCompleted);
        }
    }
}
