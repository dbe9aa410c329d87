namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    /// <summary>The order of the memory traffic lists, largest count first.</summary>
    public enum MemoryTrafficTestToolAllocationsSortingOrder
    {
        Remaining,
        Allocations,
    }
}
