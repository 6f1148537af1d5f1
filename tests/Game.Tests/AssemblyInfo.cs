using Xunit;

// The engine stand-in keeps one static world, so test classes must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
