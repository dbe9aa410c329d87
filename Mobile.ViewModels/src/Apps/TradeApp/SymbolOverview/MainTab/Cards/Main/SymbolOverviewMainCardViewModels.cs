using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    /// <summary>The top card of the overview's main tab: the symbol's head and its trade panel.</summary>
    public interface ISymbolOverviewMainCardViewModel : INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        ISymbolTradeWithInfoViewModel TradeViewModel { get; }
    }

    /// <summary>The main card with the regular trade buttons.</summary>
    public interface ISymbolOverviewRegularTradeMainCardViewModel : ISymbolOverviewMainCardViewModel
    {
    }

    /// <summary>The main card with the quick trade buttons.</summary>
    public interface ISymbolOverviewQuickTradeMainCardViewModel : ISymbolOverviewMainCardViewModel
    {
    }

    public sealed class SymbolOverviewMainCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewRegularTradeMainCardViewModel,
        ISymbolOverviewQuickTradeMainCardViewModel
    {
        public SymbolOverviewMainCardViewModel(ISymbolTradeWithInfoViewModel tradeViewModel)
        {
            TradeViewModel = tradeViewModel;
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel => TradeViewModel.SymbolTradeHeaderViewModel;

        public ISymbolTradeWithInfoViewModel TradeViewModel { get; }
    }
}
