using Xunit;

// The stand-in's scene is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]
