// The game keeps static state: its tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
