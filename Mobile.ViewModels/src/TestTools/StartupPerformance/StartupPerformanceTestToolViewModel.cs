/*
 * Startup performance test tool page: a tabbed page of six tabs, the full log followed by the
 * critical, hotspot, container, bootstrap and UI measures. It has no logic of its own and passes
 * its name, the ribbon view model and the tabs, in that order, to the tabbed page base. The full
 * log and the list tabs built on the shared base read the measurer in their constructors. What
 * they show is therefore fixed when the page is built.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    public interface IStartupPerformanceTestToolViewModel : Base.Tabs.ITabbedPageViewModel
    {
    }

    /// <summary>The startup performance test tool: the full log first, then the measures by kind.</summary>
    [Export(typeof(IStartupPerformanceTestToolViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolViewModel : TabbedPageViewModelBase, IStartupPerformanceTestToolViewModel
    {
        public StartupPerformanceTestToolViewModel(
            IStartupPerformanceTestToolFullLogTabViewModel fullLog,
            IStartupPerformanceTestToolCriticalEventsTabViewModel criticalEvents,
            IStartupPerformanceTestToolHotspotEventsTabViewModel hotspots,
            IStartupPerformanceTestToolContainerEventsTabViewModel containerEvents,
            IStartupPerformanceTestToolBootstrapEventsTabViewModel bootstrapEvents,
            IStartupPerformanceTestToolUIEventsTabViewModel uiEvents, Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(nameof(StartupPerformanceTestToolViewModel), fluidOnBoardingRibbonViewModel, fullLog, criticalEvents, hotspots, containerEvents, bootstrapEvents, uiEvents)
        {
        }
    }
}
