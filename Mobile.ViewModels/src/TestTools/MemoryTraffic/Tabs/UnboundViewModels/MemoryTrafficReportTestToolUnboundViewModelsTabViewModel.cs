using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
    public interface IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel : ITabViewModel
    {
    }

    /// <summary>The tab of the view models that no view bound; its view shows a fixed layout.</summary>
    [Export(typeof(IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel))]
    [InstancePerDependency]
    public sealed class MemoryTrafficReportTestToolUnboundViewModelsTabViewModel : NotifyPropertyChangedBase, IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel
    {
        public string Title => "Unbound view models";
    }
}
