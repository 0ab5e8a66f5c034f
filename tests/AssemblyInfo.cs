using Xunit;

// The game's scripts keep static singletons and the engine stand-in one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
