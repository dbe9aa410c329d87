/*
 * Shared base for the history tab fragments. It inflates the history layout and gives a decorated
 * recycler view separate holder types for the header, deal rows and footer. These are bound to the
 * tab view model's header view model, its item list and the view model itself, while a spinner
 * follows the loading status.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.History;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// The IHistoryTabViewModel constraint is what lets the bindings reach Items,
    /// HistoryTabHeaderViewModel and LoadingStatusViewModel for any concrete tab.
    /// </summary>
    public abstract class HistoryTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, IHistoryTabViewModel
    {
        protected override int LayoutId => Resource.Layout.fragment_history;

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Holder creators are registered before the binding set is configured, so the list has
            // a way to build rows, header and footer when those bindings supply data.
            HistoryListView.SetViewHolderCreator((itemView, context) => new HistoryRecyclerViewHolder(itemView, context));
            HistoryListView.SetHeaderViewHolderCreator((itemView, context) => new HistoryHeaderRecyclerViewHolder(itemView, context));
            HistoryListView.SetFooterViewHolderCreator((itemView, context) => new HistoryFooterRecyclerViewHolder(itemView, context));

            bindingSet
                .BindHeaderContext(HistoryListView, vm => vm.HistoryTabHeaderViewModel)
                .BindItemsSource(HistoryListView, vm => vm.Items)
                .BindFooterContext(HistoryListView, vm => vm);

            // Visibility
            bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
        }

        #region Findings

        private DecoratedRecyclerView HistoryListView => FindViewById<DecoratedRecyclerView>(Resource.Id.deals_recycler_view);

        private View ProgressBar => FindViewById<View>(Resource.Id.activity_spinner);

        #endregion
    }
}
