// The engine stand-in holds one scene for the whole process (EngineLoop, MainThread, singletons),
// so test classes that run frames must not run at the same time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
