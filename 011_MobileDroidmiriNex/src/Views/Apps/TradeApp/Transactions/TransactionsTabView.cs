using Android.Views;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
    /// <summary>
    /// Tab fragment that wires a decorated recycler list with header, row and footer holders and
    /// binds it to TransactionsTabViewModel. The header and the footer get the whole view model as
    /// context, the rows come from the Items collection, and a small progress bar follows the
    /// loading state.
    /// </summary>
    public class TransactionsTabView : TabFragment<TransactionsTabViewModel>
	{
		protected override int LayoutId => Resource.Layout.transactions_tab_fragment;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<TransactionsTabViewModel>, TransactionsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each creator receives the inflated item view and the binding context, and returns
			// the holder for that kind of entry. The setters chain, so all three are registered on
			// the same list.
			TransactionsListView.SetViewHolderCreator((itemView, context) =>
			{
				return new TransactionsRecyclerViewHolder(itemView, context);
			})
				.SetHeaderViewHolderCreator((itemView, context) =>
			{
				return new TransactionsHeaderRecyclerViewHolder(itemView, context);
			})
				.SetFooterViewHolderCreator((itemView, context) =>
			{
				return new TransactionsFooterRecyclerViewHolder(itemView, context);
			});

			// The header and the footer both receive the tab view model itself (vm => vm), which
			// matches the footer holder being typed on ITransactionsTabViewModel. Each entry of
			// Items becomes a TransactionsRecyclerViewHolder.
			bindingSet.BindHeaderContext(TransactionsListView, vm => vm).BindItemsSource(TransactionsListView, vm => vm.Items).BindFooterContext(TransactionsListView, vm => vm);

			// The progress bar's visibility follows IsLoading on LoadingStatusViewModel.
			bindingSet.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading);
		}

		#region UI Elements

		private DecoratedRecyclerView TransactionsListView => FindViewById<DecoratedRecyclerView>(Resource.Id.transactions_list);

		private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

		#endregion
    }
}
