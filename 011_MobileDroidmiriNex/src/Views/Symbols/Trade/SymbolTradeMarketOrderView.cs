/*
 * Hosts the trade screen's market order buttons and shows either the quick trade set or the
 * regular trade set. Each child view takes its own sub view model as data context, and
 * IsQuickTradeEnabled decides which one is visible. Prebind hides the progress bar before the base
 * Prebind runs.
 */
using Android.Content;
using JetBrains.Annotations;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade;

[Register("mirinex.SymbolTradeMarketOrderView")]
public sealed class SymbolTradeMarketOrderView : BindableView<SymbolTradeMarketOrderView, ISymbolTradeViewModel>
{
    #region View refs

    private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.quickTradeButtons);
    private SymbolTradeViewRegularTradeButtonsContentView RegularButtons => FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.regularButtons);
    private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

    #endregion

    #region Overrides

    [UsedImplicitly]
    public SymbolTradeMarketOrderView(Context context)
        : base(context, null)
    {
    }

    public SymbolTradeMarketOrderView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.SymbolTradeMarketOrderView;

    public override BindMode Prebind(ISymbolTradeViewModel viewModel)
    {
        // The progress bar is set hidden before the base Prebind runs, so the view starts without
        // it whatever the layout declared.
        ProgressBar.Visibility = false.ToViewState();
        return base.Prebind(viewModel);
    }

    protected override void CreateBindings(BindingDescriptionSet<SymbolTradeMarketOrderView, ISymbolTradeViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The children bind against QuickTradeViewModel and RegularTradeViewModel rather than this
        // view's model, so their own bindings resolve on those objects.
        bindingSet.BindDataContext(QuickTradeButtons, vm => vm.QuickTradeViewModel);
        bindingSet.BindDataContext(RegularButtons, vm => vm.RegularTradeViewModel);
        // The same flag drives one plain and one inverted binding: true shows only the quick
        // buttons, and false shows only the regular ones.
        bindingSet.BindVisibility(QuickTradeButtons, vm => vm.IsQuickTradeEnabled);
        bindingSet.BindInvertedVisibility(RegularButtons, vm => vm.IsQuickTradeEnabled);
    }

    #endregion
}
