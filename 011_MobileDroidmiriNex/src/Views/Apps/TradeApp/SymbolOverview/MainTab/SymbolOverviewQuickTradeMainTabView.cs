/*
 * Shows the quick-trade variant of the symbol overview main tab: a fragment inflated from its
 * layout finds one card view and hands it the card view model exposed by the tab's view model. The
 * card then binds itself against that child model, so this tab adds only one binding to those the
 * base class creates.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab;

public class SymbolOverviewQuickTradeMainTabView : SymbolOverviewMainTabViewBase<SymbolOverviewQuickTradeMainTabViewModel>
{
	/// <summary>
	/// Looked up again on every access rather than cached, so it finds the card only once the
	/// layout has been inflated.
	/// </summary>
	private SymbolOverviewQuickTradeMainCardView SymbolOverviewQuickTradeMainCardView => FindViewById<SymbolOverviewQuickTradeMainCardView>(2131233835);

	public override InflatePriority InflatePriority { get; set; } = InflatePriority.High;

	public bool DoNotMoveRegion => throw null;

	protected override int LayoutId => 2131427965;

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<SymbolOverviewQuickTradeMainTabViewModel>, SymbolOverviewQuickTradeMainTabViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// The base class adds its bindings first; this one then makes the tab model's
		// SymbolOverviewMainCardViewModel the card's data context.
		bindingSet.BindDataContext<BaseFragment<SymbolOverviewQuickTradeMainTabViewModel>, SymbolOverviewQuickTradeMainTabViewModel, ISymbolOverviewQuickTradeMainCardViewModel, ISymbolOverviewQuickTradeMainCardViewModel>(SymbolOverviewQuickTradeMainCardView, (SymbolOverviewQuickTradeMainTabViewModel model) => model.SymbolOverviewMainCardViewModel);
	}
}
