using Xunit;

// The services, the host and the stand-in servers share process-wide state (BaseSystemInfo, the
// thread pool, static caches): test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
