/*
 * Memory traffic test tool page: a tabbed page holding the allocations tab and the unbound view
 * models tab. It adds no logic of its own. The constructor receives both tabs and the ribbon view
 * model and hands them, together with the page's name, to the tabbed page base, allocations first.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
    public interface IMemoryTrafficReportTestToolViewModel : Base.Tabs.ITabbedPageViewModel
    {
    }

    /// <summary>The memory traffic test tool: the allocations by type and the unbound view models.</summary>
    [Export(typeof(IMemoryTrafficReportTestToolViewModel))]
    [InstancePerDependency]
    public sealed class MemoryTrafficReportTestToolViewModel : TabbedPageViewModelBase, IMemoryTrafficReportTestToolViewModel
    {
        public MemoryTrafficReportTestToolViewModel(IMemoryTrafficReportTestToolAllocationsTabViewModel allocations,
            IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel unboundViewModels, Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(nameof(MemoryTrafficReportTestToolViewModel), fluidOnBoardingRibbonViewModel, allocations, unboundViewModels)
        {
        }
    }
}
