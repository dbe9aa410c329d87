namespace Mobile.ViewModels.TestTools.GC
{
    /// <summary>
    /// Test tool for garbage collections.
    /// </summary>
    public interface ICollectGarbageTestToolService
    {
    }
}
