using Xunit;

// the forms share one UI thread and the stand-in one port
[assembly: CollectionBehavior(DisableTestParallelization = true)]
