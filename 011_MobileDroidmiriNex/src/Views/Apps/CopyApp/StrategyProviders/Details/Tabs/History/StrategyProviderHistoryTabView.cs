/*
 * History tab of a strategy provider's details. It shows a decorated recycler with separate
 * holders for the header, each deal row and the footer, plus a progress bar for loading.
 * CreateBindings registers the three holder creators on the list, then binds header and footer
 * contexts to the whole view model and the rows to Items.
 */
using Android.Views;

using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.History;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Services;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.History
{
    public class StrategyProviderHistoryTabView : TabFragment<IStrategyProviderHistoryTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.CopyAppStrategyProviderHistoryTabLayout;

        public override InflatePriority InflatePriority => InflatePriority.Higher;
        
        private DecoratedRecyclerView HistoryDealsList => FindViewById<DecoratedRecyclerView>(Resource.Id.history_deals_list);
        private View ProgressBar => FindViewById<View>(Resource.Id.progress_bar);
        
        protected override void CreateBindings(View view,
            Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStrategyProviderHistoryTabViewModel>, IStrategyProviderHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The creators are registered before the bindings below, and each one builds the
            // holder type for its own section of the list.
            HistoryDealsList.SetViewHolderCreator((itemView, context) => new StrategyProviderHistoryRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetHeaderViewHolderCreator((itemView, context) => new StrategyProviderHistoryHeaderRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetFooterViewHolderCreator((itemView, context) => new StrategyProviderHistoryFooterRecyclerViewHolder(itemView, context));
            
            // Header and footer both receive the view model itself as context, while each row
            // receives one element of Items.
            bindingSet.BindHeaderContext(HistoryDealsList, vm => vm)
                .BindItemsSource(HistoryDealsList, vm => vm.Items)
                .BindFooterContext(HistoryDealsList, vm => vm);

            // Only the progress bar depends on LoadingStatusViewModel.IsLoading. The list keeps
            // its visibility while loading, unlike the copying tab, which hides its list.
            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
