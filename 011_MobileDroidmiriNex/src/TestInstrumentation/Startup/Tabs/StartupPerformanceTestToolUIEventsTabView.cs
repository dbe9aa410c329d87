/*
 * Startup performance tab that lists UI event measures. It reuses the shared startup tab layout
 * and PerformanceMeasureViewHolder and binds the recycler to ContainerMeasures. The hotspot tab
 * uses the same layout and holder, so the two differ only in their view model type.
 */
using Android.OS;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs
{
    public class StartupPerformanceTestToolUIEventsTabView : TabFragment<IStartupPerformanceTestToolUIEventsTabViewModel>
    {
        /// <summary>
        /// This layout id is shared with the hotspot tab, so editing the layout changes both tabs.
        /// </summary>
        protected override int LayoutId
            => Resource.Layout.view_startup_performance_tab;

        DecoratedRecyclerView RecyclerView
            => FindViewById<DecoratedRecyclerView>(Resource.Id.recycler_view);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolUIEventsTabViewModel>, IStartupPerformanceTestToolUIEventsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            RecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));
            // The explicit type arguments match the fragment and view model types of the binding
            // set passed in.
            bindingSet.BindItemsSource<BaseFragment<IStartupPerformanceTestToolUIEventsTabViewModel>, IStartupPerformanceTestToolUIEventsTabViewModel>(RecyclerView, vm => vm.ContainerMeasures);
        }
    }
}
