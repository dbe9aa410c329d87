/*
 * Tab fragment that shows the copy deals history as a DecoratedRecyclerView with a header, item
 * rows and a footer, plus a progress bar tied to the loading state. It first tells the list which
 * holder class to create for each part, then binds those parts to the tab view model.
 */
using Android.OS;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.DealsHistory
{
    public class CopyDealsHistoryTabView : TabFragment<ICopyDealsHistoryTabViewModel>
    {
        private DecoratedRecyclerView HistoryDealsList => FindViewById<DecoratedRecyclerView>(Resource.Id.dealsHistoryList);
        private View ProgressBar => FindViewById<View>(Resource.Id.progressBar);

        protected override int LayoutId => Resource.Layout.copy_deals_history_tab;
        public override InflatePriority InflatePriority => InflatePriority.Low;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICopyDealsHistoryTabViewModel>, ICopyDealsHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creators are set before the bindings that feed the list its header, items
            // and footer.
            HistoryDealsList.SetViewHolderCreator((itemView, context) => new CopyDealsHistoryRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetHeaderViewHolderCreator((itemView, context) => new CopyDealsHistoryHeaderRecyclerViewHolder(itemView, context));
            HistoryDealsList.SetFooterViewHolderCreator((itemView, context) => new CopyDealsHistoryFooterRecyclerViewHolder(itemView, context));

            // Header and footer receive the whole tab view model as their context, not a single
            // item, while each row gets one element of Items.
            bindingSet.BindHeaderContext(HistoryDealsList, vm => vm)
                .BindItemsSource(HistoryDealsList, vm => vm.Items)
                .BindFooterContext(HistoryDealsList, vm => vm);

            bindingSet
                .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
