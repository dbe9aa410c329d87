/*
 * Declares what an order tab exposes to its view: symbol choice, quotes, size with expected
 * margin, protections, side and comment, plus the place and share commands with their captions.
 * Both the shared tab base and the wrapper that builds a tab off the UI thread implement it.
 */
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>A tab of the order screen: one kind of order for the chosen symbol, side and size.</summary>
    public interface INewOrderTabViewModel : ITabViewModel, IViewModel
    {
        string Title { get; }

        SymbolSelectorViewModel SymbolSelectorViewModel { get; }

        SymbolQuotesViewModel SymbolQuotesViewModel { get; }

        ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel { get; }

        ISymbolTakeProfitViewModel TakeProfitViewModel { get; }

        ISymbolStopLossViewModel StopLossViewModel { get; }

        /// <summary>
        /// Set by the screen when it opens the tab, and by the view.
        /// </summary>
        TradeSide TradeSide { get; set; }

        /// <summary>
        /// The tab base ignores a Sell side while this is false.
        /// </summary>
        bool IsSellEnabled { get; }

        string Comment { get; set; }

        IValueViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        IMobileCommand PlaceOrderCommand { get; }

        IValueViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        IMobileCommand ShareOrderCommand { get; }

        bool IsShareOrderEnabled { get; }
    }
}
