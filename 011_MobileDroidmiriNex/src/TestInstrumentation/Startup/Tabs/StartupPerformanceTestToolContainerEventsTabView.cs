/*
 * Lists the measures of the container-events tab in a recycler, with each row rendered by
 * PerformanceMeasureViewHolder and bound to the view model's ContainerMeasures.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.TestInstrumentation.Startup;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;

public class StartupPerformanceTestToolContainerEventsTabView : TabFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>
{
    /// <summary>
    /// Shares its layout and recycler id with the bootstrap-events tab; only the view model
    /// interface behind the binding differs.
    /// </summary>
    protected override int LayoutId => 2131427941;
    private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(2131233616);

    protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolContainerEventsTabViewModel>, IStartupPerformanceTestToolContainerEventsTabViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Row creation is set up before the list is bound, so that items from ContainerMeasures
        // are shown as measure cards.
        RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

        bindingSet.BindItemsSource(RecyclerView, vm => vm.ContainerMeasures);
    }
}
