using Xunit;

// The tests share the local store, LocalSession's cache and the remote base address.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
