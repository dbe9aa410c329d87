using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Symbols.Trade;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Register("ctrader.SymbolOverviewQuickTradeMainCardView")]
    public class SymbolOverviewQuickTradeMainCardView :
        BindableView<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel>
    {
        [UsedImplicitly]
        public SymbolOverviewQuickTradeMainCardView(Android.Content.Context context) : base(context, null)
        {
        }

        public SymbolOverviewQuickTradeMainCardView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_symbol_overview_quicktrade_main_card;

        public override BindMode Prebind(ISymbolOverviewQuickTradeMainCardViewModel viewModel)
        {
            BindMode result = base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            QuickTradeButtons.DataContext = viewModel.TradeViewModel;

            return BindMode.Empty;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewQuickTradeMainCardView, ISymbolOverviewQuickTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel);
            bindingSet.BindDataContext(QuickTradeButtons, vm => vm.TradeViewModel);
        }

        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbol_trade_header);

        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.quicktrade_buttons);
    }
}
