using Xunit;

// The engine's state is static (singletons, time, input, PlayerPrefs): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
