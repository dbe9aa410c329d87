/*
 * Startup performance tab that lists hotspot measures. It inflates the shared startup tab layout,
 * builds each row with PerformanceMeasureViewHolder and binds the list to ContainerMeasures. The
 * UI events tab uses the same layout and holder, so the two differ only in their view model type.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolHotspotEventsTabView : TabFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>
    {
        /// <summary>
        /// This layout id is also used by the UI events tab, so a change to the layout affects both
        /// tabs.
        /// </summary>
        protected override int LayoutId
            => Resource.Layout.view_startup_performance_tab;

        DecoratedRecyclerView RecyclerView
            => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>, IStartupPerformanceTestToolHotspotEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            // The type arguments are written out in full and match the binding set type in this
            // method's signature.
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolHotspotEventsTabViewModel>, IStartupPerformanceTestToolHotspotEventsTabViewModel>(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
