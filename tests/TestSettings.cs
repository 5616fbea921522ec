using Xunit;

// The parts keep their database folders and loggers in process-wide settings, so test classes
// run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
