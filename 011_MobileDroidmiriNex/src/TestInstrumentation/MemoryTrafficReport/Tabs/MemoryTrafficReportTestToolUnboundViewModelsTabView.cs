/*
 * Tab page of the memory traffic report test tool for unbound view models. It supplies only its
 * layout resource, and the rest comes from TabFragment.
 */
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs;
public class MemoryTrafficReportTestToolUnboundViewModelsTabView : TabFragment<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel>
{
    protected override int LayoutId => Resource.Layout.MemoryTrafficReportTestToolUnboundViewModelsTabView;
}
