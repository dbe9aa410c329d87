/*
 * Shows one watchlist tab as a decorated recycler list of symbol rows with spark charts, an
 * optional header and footer, and a loading indicator. CreateBindings first gets the recycler with
 * its row holder creator set, then registers the header and footer holder creators. Only after
 * that does it bind header context, items, footer context, header and footer visibility and the
 * progress bar to the tab view model.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class WatchlistTabView : TabFragment<WatchlistTabViewModel>
{
	private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(2131233480);

	private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(2131233481);

	protected override int LayoutId => 2131428026;

	public override InflatePriority InflatePriority => InflatePriority.High;

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<WatchlistTabViewModel>, WatchlistTabViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The row, header and footer holder creators are all set before any of the bindings below
		// are added.
		DecoratedRecyclerView watchListRecyclerView = GetWatchListRecyclerView();
		watchListRecyclerView.SetHeaderViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new WatchlistHeaderRecyclerViewHolder(itemView, context));
		watchListRecyclerView.SetFooterViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new WatchlistFooterRecyclerViewHolder(itemView, context));
		// The header gets HeaderViewModel and the rows come from WatchlistSymbolList.Items; each
		// call returns the binding set, so the chain continues.
		BindingDescriptionSet<BaseFragment<WatchlistTabViewModel>, WatchlistTabViewModel> itemsBindingSet = bindingSet.BindHeaderContext(watchListRecyclerView, (WatchlistTabViewModel vm) => vm.HeaderViewModel).BindItemsSource(watchListRecyclerView, (WatchlistTabViewModel vm) => vm.WatchlistSymbolList.Items);
		// The footer is given the same HeaderViewModel as the header, and one ShowHeaderAndFooter
		// flag drives both visibilities, so the two always appear together. The progress bar shows
		// while the symbol list is loading.
		itemsBindingSet.BindFooterContext(watchListRecyclerView, (WatchlistTabViewModel vm) => vm.HeaderViewModel).BindProperty(watchListRecyclerView, (DecoratedRecyclerView v) => v.IsHeaderVisible, (WatchlistTabViewModel vm) => vm.ShowHeaderAndFooter).BindProperty(watchListRecyclerView, (DecoratedRecyclerView v) => v.IsFooterVisible, (WatchlistTabViewModel vm) => vm.ShowHeaderAndFooter).BindVisibility(ProgressBar, (WatchlistTabViewModel vm) => vm.WatchlistSymbolList.IsLoading);
	}

	private DecoratedRecyclerView GetWatchListRecyclerView()
	{
		// Sets the row holder creator so that list items use the spark-chart row holder; it runs
		// from CreateBindings before the item source is bound.
		DecoratedRecyclerView.SetViewHolderCreator((View itemView, IMvxAndroidBindingContext context) => new WatchlistItemWithSparkChartRecyclerViewHolder(itemView, context));
		return DecoratedRecyclerView;
	}
}
