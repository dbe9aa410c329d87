using Mobile.ViewModels.TestTools.GC;

namespace Mobile.Droid.ViewModels.Instrumentation
{
    /// <summary>
    /// Test tool for garbage collections.
    /// </summary>
    public class DroidCollectGarbageTestToolService : ICollectGarbageTestToolService
    {
    }
}
