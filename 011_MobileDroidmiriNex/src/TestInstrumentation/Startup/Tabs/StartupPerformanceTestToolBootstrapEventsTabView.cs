/*
 * Lists the measures of the bootstrap-events tab in a recycler, with each row rendered by
 * PerformanceMeasureViewHolder and bound to the view model's ContainerMeasures.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.TestInstrumentation.Startup;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;

public class StartupPerformanceTestToolBootstrapEventsTabView : TabFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>
{
    /// <summary>
    /// Uses the same layout and recycler id as the container-events tab, and binds a property of
    /// the same name, ContainerMeasures, through its own view model interface.
    /// </summary>
    protected override int LayoutId => 2131427941;
    private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131233616);

    protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolBootstrapEventsTabViewModel>, IStartupPerformanceTestToolBootstrapEventsTabViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Row creation is set up before the list is bound, so that items from ContainerMeasures
        // are shown as measure cards.
        RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

        bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
    }
}
