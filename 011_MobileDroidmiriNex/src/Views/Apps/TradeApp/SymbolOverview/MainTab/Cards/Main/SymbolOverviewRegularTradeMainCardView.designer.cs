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
    [Register("ctrader.SymbolOverviewRegularTradeMainCardView")]
    public class SymbolOverviewRegularTradeMainCardView :
        BindableView<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel>
    {
        [UsedImplicitly]
        public SymbolOverviewRegularTradeMainCardView(Android.Content.Context context)
            : base(context, null)
        {
        }

        public SymbolOverviewRegularTradeMainCardView(Android.Content.Context context,
            Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_symbol_overview_regulartrade_main_card;

        public override BindMode Prebind(ISymbolOverviewRegularTradeMainCardViewModel viewModel)
        {
            BindMode result = base.Prebind(viewModel);

            SymbolTradeHeaderView.DataContext = viewModel.SymbolTradeHeaderViewModel;
            TradeButtons.DataContext = viewModel.TradeViewModel;

            return BindMode.Empty;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewRegularTradeMainCardView, ISymbolOverviewRegularTradeMainCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(SymbolTradeHeaderView, vm => vm.SymbolTradeHeaderViewModel);
            bindingSet.BindDataContext(TradeButtons, vm => vm.TradeViewModel);
        }

        private SymbolTradeHeaderView SymbolTradeHeaderView => FindViewById<SymbolTradeHeaderView>(Resource.Id.symbol_trade_header);

        private SymbolTradeViewRegularTradeButtonsContentView TradeButtons => FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.regulartrade_buttons);
    }
}
