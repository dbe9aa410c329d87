using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    /// <summary>
    /// A broker's trade idea: its HTML and a trade panel for the symbol on the idea's side; where
    /// the account has no such symbol, a notice stands in for the panel.
    /// </summary>
    public sealed class CreateOrderHtmlViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public CreateOrderHtmlViewModel(string html, ISymbol symbol, TradeSide tradeSide, decimal? stopLossPrice, decimal? takeProfitPrice,
                                        IBlotterTradeViewModelFactory tradeViewModelFactory)
        {
            Html = html;
            TradeViewModel = symbol == null ? null
                : tradeViewModelFactory.Create(symbol, tradeSide, stopLossPrice, takeProfitPrice, MethodNames.BlotterCustomBrokerMessage);
        }

        public string AnalyticScreenId => "BrokerMessageCreateOrder";

        public string Html { get; }

        public bool IsSymbolApplicable => TradeViewModel != null;

        public IBlotterTradeViewModel TradeViewModel { get; }
    }
}
