using Xunit;

// The host stand-ins and the compare program share the console and the host's static state, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
