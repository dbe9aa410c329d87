using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficReportTestToolViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
    }

    /// <summary>The memory traffic test tool: the allocations by type and the unbound view models.</summary>
    [Export(typeof(IMemoryTrafficReportTestToolViewModel))]
    [InstancePerDependency]
    public sealed class MemoryTrafficReportTestToolViewModel : TabbedPageViewModelBase, IMemoryTrafficReportTestToolViewModel
    {
        public MemoryTrafficReportTestToolViewModel(IMemoryTrafficReportTestToolAllocationsTabViewModel allocations,
            IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel unboundViewModels)
            : base(nameof(MemoryTrafficReportTestToolViewModel), allocations, unboundViewModels)
        {
        }
    }
}
