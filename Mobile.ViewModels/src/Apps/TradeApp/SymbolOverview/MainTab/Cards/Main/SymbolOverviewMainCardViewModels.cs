using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    /// <summary>The top card of the overview's main tab: the symbol's head and its trade panel.</summary>
    public interface ISymbolOverviewMainCardViewModel : INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
    }

    /// <summary>The main card with the regular trade buttons.</summary>
    public interface ISymbolOverviewRegularTradeMainCardViewModel : ISymbolOverviewMainCardViewModel
    {
        ISymbolRegularTradeViewModel TradeViewModel { get; }
    }

    /// <summary>The main card with the quick trade buttons.</summary>
    public interface ISymbolOverviewQuickTradeMainCardViewModel : ISymbolOverviewMainCardViewModel
    {
        ISymbolQuickTradeViewModel TradeViewModel { get; }
    }

    public sealed class SymbolOverviewMainCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewRegularTradeMainCardViewModel,
        ISymbolOverviewQuickTradeMainCardViewModel
    {
        public SymbolOverviewMainCardViewModel(ISymbolTradeWithInfoViewModel tradeViewModel)
        {
            Trade = tradeViewModel;
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel => Trade.SymbolTradeHeaderViewModel;

        /// <summary>The symbol's trade panel, whose regular or quick buttons the card shows.</summary>
        public ISymbolTradeWithInfoViewModel Trade { get; }

        ISymbolRegularTradeViewModel ISymbolOverviewRegularTradeMainCardViewModel.TradeViewModel => Trade.RegularTradeViewModel;

        ISymbolQuickTradeViewModel ISymbolOverviewQuickTradeMainCardViewModel.TradeViewModel => Trade.QuickTradeViewModel;
    }
}
