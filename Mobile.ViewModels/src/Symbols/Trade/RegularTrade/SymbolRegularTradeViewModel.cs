/*
 * Sell and buy buttons shown with the symbol's live info. Each button hands its side to the
 * callback the caller supplies, which opens the order screen. Neither command has a can-execute
 * condition, so both buttons are always enabled.
 */
using System;
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    /// <summary>Sell and buy buttons with the live prices; each opens the order screen on its side.</summary>
    public interface ISymbolRegularTradeViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        SymbolInfoViewModel SymbolInfoViewModel { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand BuyCommand { get; }
    }

    public sealed class SymbolRegularTradeViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, ISymbolRegularTradeViewModel
    {
        /// <summary>
        /// openOrderScreen is called at once on each tap; what it does with the side is up to the
        /// caller.
        /// </summary>
        public SymbolRegularTradeViewModel(SymbolInfoViewModel symbolInfoViewModel, Action<TradeSide> openOrderScreen)
        {
            SymbolInfoViewModel = symbolInfoViewModel;
            SellCommand = new MobileCommand(() => openOrderScreen(TradeSide.Sell));
            BuyCommand = new MobileCommand(() => openOrderScreen(TradeSide.Buy));
        }

        public SymbolInfoViewModel SymbolInfoViewModel { get; }

        public IMobileCommand SellCommand { get; }

        public IMobileCommand BuyCommand { get; }
    }
}
