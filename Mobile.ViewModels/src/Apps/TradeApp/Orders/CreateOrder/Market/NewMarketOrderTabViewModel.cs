using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>
    /// Sends a market order for the chosen side and size with the stop loss and take profit as
    /// pip distances; with the market range on, a market range order with that slippage.
    /// </summary>
    public class NewMarketOrderTabViewModel : NewOrderTabViewModelBase, INewMarketOrderTabViewModel
    {
        private const decimal MaxMarketRangePips = 100;

        private readonly MarketRangeViewModel _marketRange;

        public NewMarketOrderTabViewModel(ISymbol symbol, NewOrderServices services) : base(symbol, services)
        {
            _marketRange = new MarketRangeViewModel(symbol.DigitsInfo, 0, MaxMarketRangePips);
        }

        public override string Title => MobileStrings.Market;

        /// <summary>Why the symbol cannot be traded, or cannot be sold, if so.</summary>
        public virtual string TabInfoMessage => !Symbol.IsTradingEnabled ? MobileStrings.Trading_TradingForThisSymbolIsDisabled
            : !Symbol.IsShortSellingEnabled ? MobileStrings.Trading_ShortTradingForThisSymbolIsDisabled : null;

        public IMarketRangeViewModel MarketRangeViewModel => _marketRange;

        public bool IsMarketRangeVisible => true;

        protected override decimal? ProtectionBasePrice => Symbol.GetMarketOrderEntryPrice(TradeSide);

        protected override ITradeCommand CreateCommand()
        {
            var size = Size;
            if (size == null)
                return null;
            var parameter = _marketRange.IsEnabled
                ? new MarketRangeOrderParameter(MethodNames.OrderWindow, TradeSide, Symbol, size, VwapCalculationMode.LiveData, _marketRange.Value)
                : new MarketOrderParameter(MethodNames.OrderWindow, TradeSide, Symbol, size, VwapCalculationMode.LiveData);
            parameter.StopLoss = StopLoss.ToRelativeStopLoss();
            parameter.TakeProfitProtection = TakeProfitPips;
            return parameter is MarketRangeOrderParameter range
                ? Services.TradeCommandFactory.CreateMarketRangeOrderCommand(range)
                : Services.TradeCommandFactory.CreateMarketOrderCommand(parameter);
        }

        protected override void OnSymbolChanged() => RaisePropertyChanged(nameof(TabInfoMessage));
    }
}
