/*
 * Hosts the full-screen tabbed symbol overview. It gives the base fragment the layout and the ids
 * of the tab strip, ribbon, pager and progress bar, which the base class wires up. On top of that
 * it shows a status message view whose visibility and data context both come from the view model's
 * SymbolStatusMessageViewModel.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;

public class SymbolOverviewView : BaseFullScreenTabbedFragment<SymbolOverviewViewModel>
{
	protected override int LayoutId => 2131427960;

	protected override int TabLayoutId => 2131233848;

	protected override int RibbonViewId => 2131233845;

	protected override int ViewPager2Id => 2131233844;

	protected override int ProgressBarId => 2131233846;

	private SymbolStatusMessageView SymbolStatusMessageView => FindViewById<SymbolStatusMessageView>(2131233847);

	protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<SymbolOverviewViewModel>, SymbolOverviewViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		// Visibility follows IsMessageVisible. The same child model becomes the message view's
		// data context, typed as ISymbolStatusMessageViewModel so that the view's own binding to
		// Message applies.
		bindingSet.BindVisibility(SymbolStatusMessageView, (SymbolOverviewViewModel model) => model.SymbolStatusMessageViewModel.IsMessageVisible).BindDataContext<BaseFragment<SymbolOverviewViewModel>, SymbolOverviewViewModel, ISymbolStatusMessageForSymbolOverviewViewModel, ISymbolStatusMessageViewModel>(SymbolStatusMessageView, (SymbolOverviewViewModel model) => model.SymbolStatusMessageViewModel);
	}
}
