using Xunit;

// The engine stand-in is one global state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
