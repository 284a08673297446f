using Xunit;

// The tests drive WinForms controls, which belong to one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
