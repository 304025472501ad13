using Xunit;

// The engine stand-in is global state: tests run one at a time, each resetting it first.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
