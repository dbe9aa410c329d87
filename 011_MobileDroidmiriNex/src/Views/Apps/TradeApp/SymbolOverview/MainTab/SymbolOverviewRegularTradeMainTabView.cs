/*
 * Shows the regular-trade variant of the symbol overview main tab. It inflates its layout, locates
 * one card view and passes that card the card view model from the tab's view model, and the card
 * binds its own content against that model.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab;

public class SymbolOverviewRegularTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewRegularTradeMainTabViewModel>
{
	/// <summary>
	/// Each read calls FindViewById anew, so this is only usable after the fragment's view has been
	/// inflated.
	/// </summary>
	private SymbolOverviewRegularTradeMainCardView SymbolOverviewRegularTradeMainCardView => FindViewById<SymbolOverviewRegularTradeMainCardView>(2131233838);

	public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

	public bool DoNotMoveRegion => throw null;

	protected override int LayoutId => 2131427967;

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<SymbolOverviewRegularTradeMainTabViewModel>, SymbolOverviewRegularTradeMainTabViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// After the base bindings are in place, the card's data context is tied to
		// SymbolOverviewMainCardViewModel, seen through the regular-trade card interface.
		bindingSet.BindDataContext<BaseFragment<SymbolOverviewRegularTradeMainTabViewModel>, SymbolOverviewRegularTradeMainTabViewModel, ISymbolOverviewRegularTradeMainCardViewModel, ISymbolOverviewRegularTradeMainCardViewModel>(SymbolOverviewRegularTradeMainCardView, (SymbolOverviewRegularTradeMainTabViewModel model) => model.SymbolOverviewMainCardViewModel);
	}
}
