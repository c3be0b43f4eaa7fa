namespace Syrenix.SDK.Future
{
    /// <summary>
    /// Work that returns nothing.
    /// </summary>
    public delegate void Action();

    /// <summary>
    /// Work that returns a value, read back through IWorkItemResult.GetResult.
    /// </summary>
    public delegate object WorkItemCallback(object state);

    /// <summary>
    /// Order of queued work items: a higher priority starts first.
    /// </summary>
    public enum WorkItemPriority
    {
        Low,
        BelowNormal,
        Normal,
        AboveNormal,
        High,
        Highest
    }

    /// <summary>
    /// Something that can be waited for.
    /// </summary>
    public interface IWaitableResult
    {
        bool IsCompleted { get; }

        /// <summary>
        /// Waits until done, at most millisecondsTimeout (-1: no limit); true when done.
        /// </summary>
        bool Wait(int millisecondsTimeout);
    }

    /// <summary>
    /// The result of a queued work item.
    /// </summary>
    public interface IWorkItemResult : IWaitableResult
    {
        bool IsCanceled { get; }

        /// <summary>
        /// Waits for the item and returns the callback's value (null for an Action).
        /// </summary>
        object GetResult();

        /// <summary>
        /// Waits at most millisecondsTimeout; null when the item is not done by then.
        /// </summary>
        object GetResult(int millisecondsTimeout);

        /// <summary>
        /// Cancels the item: one that has not started does not run. True when it had not finished.
        /// </summary>
        bool Cancel();
    }
}
