/*
 * Shows the name of the selected watchlist in a selector, as a list item view bound to an
 * IWatchlistViewModel.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class WatchlistSelectorSelectedItemView : BaseListItemView<WatchlistSelectorSelectedItemView, IWatchlistViewModel>
{
	/// <summary>
	/// The constructor is private, so instances only come through CreateAndInitialize, which pairs
	/// construction with Initialize.
	/// </summary>
	private WatchlistSelectorSelectedItemView(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId)
		: base(inflaterHolder, dataContext, parent, templateId)
	{
	}

	public static WatchlistSelectorSelectedItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
	{
		WatchlistSelectorSelectedItemView watchlistSelectorSelectedItemView = new WatchlistSelectorSelectedItemView(layoutInflaterHolder, dataContext, parent, templateId);
		// Initialize is called after the constructor returns rather than inside it, so callers
		// always receive an already initialized view.
		watchlistSelectorSelectedItemView.Initialize();
		return watchlistSelectorSelectedItemView;
	}

	protected override void CreateBindings(BindingDescriptionSet<WatchlistSelectorSelectedItemView, IWatchlistViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		// Finds the name text view inside Content, the inflated template, and keeps its text in
		// step with the watchlist's Name.
		bindingSet.BindText(Content.FindViewById<TextView>(2131234085), (IWatchlistViewModel vm) => vm.Name);
	}
}
