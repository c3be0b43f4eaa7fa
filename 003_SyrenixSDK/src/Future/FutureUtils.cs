/*
 * Wraps callers' delegates as Func<object> work for FutureThreadPool, at Normal priority unless
 * one is given.
 */
namespace Syrenix.SDK.Future
{
    /// <summary>
    /// Queues work on the background pool.
    /// </summary>
    public static class FutureUtils
    {
        public static IWorkItemResult QueueWorkItem(Action action)
        {
            return QueueWorkItem(action, WorkItemPriority.Normal);
        }

        public static IWorkItemResult QueueWorkItem(Action action, WorkItemPriority priority)
        {
            return FutureThreadPool.Enqueue(() =>
            {
                // An Action has no value, so GetResult returns null for it.
                action();
                return null;
            }, priority);
        }

        public static IWorkItemResult QueueWorkItem(WorkItemCallback callback)
        {
            // The callback always gets null as its state argument.
            return FutureThreadPool.Enqueue(() => callback(null), WorkItemPriority.Normal);
        }
    }
}
