using Xunit;

// The engine stand-in's frame loop, player prefs and the native SDK stand-in are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
