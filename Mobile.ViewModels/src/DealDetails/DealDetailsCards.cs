using System.Globalization;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.ViewModels.DealDetails.Symbol
{
    public interface IDealDetailsSymbolCardViewModel
    {
        string SymbolNameTitle { get; }
        string SymbolName { get; }
        string SymbolDescriptionTitle { get; }
        string SymbolDescription { get; }
        string OpeningDirection { get; }
        string ClosingDirection { get; }
        bool IsClosingDirectionVisible { get; }
    }

    /// <summary>The deal's symbol and the directions of the position it closed and of the closing itself.</summary>
    public sealed class DealDetailsSymbolCardViewModel : IDealDetailsSymbolCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsSymbolCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string SymbolNameTitle => MobileStrings.Symbol;
        public string SymbolName => _deal.Symbol?.Name;
        public string SymbolDescriptionTitle => MobileStrings.SymbolDescription;
        public string SymbolDescription => _deal.Symbol?.Description;
        public string OpeningDirection => (_deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy).ToString();
        public string ClosingDirection => _deal.TradeSide.ToString();
        public bool IsClosingDirectionVisible => true;
    }
}

namespace Mobile.ViewModels.DealDetails.Time
{
    public interface IDealDetailsTimeCardViewModel
    {
        string OpeningTime { get; }
        string ExecutionTime { get; }
        string ClosingTime { get; }
        string MatchingTime { get; }
        bool IsExecutionTimeVisible { get; }
        bool IsMatchingTimeVisible { get; }
        bool IsClosingTimeVisible { get; }
    }

    /// <summary>When the position opened, and when the closing deal was asked for and filled.</summary>
    public sealed class DealDetailsTimeCardViewModel : IDealDetailsTimeCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsTimeCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string OpeningTime => Format(_deal.PositionOpenTime);
        public string ExecutionTime => Format(_deal.CreateTime);
        public string ClosingTime => Format(_deal.ExecutionTime);
        public string MatchingTime => ((int)(_deal.ExecutionTime - _deal.CreateTime).TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
        public bool IsExecutionTimeVisible => true;
        public bool IsMatchingTimeVisible => _deal.ExecutionTime >= _deal.CreateTime;
        public bool IsClosingTimeVisible => true;

        private static string Format(System.DateTime time) => time.ToString("HH:mm:ss dd.MM.yyyy", CultureInfo.InvariantCulture);
    }
}

namespace Mobile.ViewModels.DealDetails.ResultsAndFee
{
    public interface IDealDetailsResultsAndFeeCardViewModel
    {
        string GrossRealizedPnL { get; }
        string NetRealizedPnL { get; }
        string RealizedSwapsTitle { get; }
        string RealizedSwaps { get; }
        string RealizedBrokerCommission { get; }
        string RealizedPartnerCommission { get; }
        string RealizedCopyTradingCommission { get; }
        string RealizedCurrencyConversionFee { get; }
        bool AreSwapsVisible { get; }
        bool AreCommissionsAndFeesVisible { get; }
    }

    /// <summary>What the closing realized: gross and net P&amp;L, swaps, commissions and the conversion fee.</summary>
    public sealed class DealDetailsResultsAndFeeCardViewModel : IDealDetailsResultsAndFeeCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsResultsAndFeeCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string GrossRealizedPnL => PositionViewModel.FormatMoney(_deal.GrossProfit);
        public string NetRealizedPnL => PositionViewModel.FormatMoney(_deal.NetProfit);
        public string RealizedSwapsTitle => MobileStrings.Swap;
        public string RealizedSwaps => PositionViewModel.FormatMoney(_deal.Swap);
        public string RealizedBrokerCommission => PositionViewModel.FormatMoney(_deal.Commissions?.BrokerCommission);
        public string RealizedPartnerCommission => PositionViewModel.FormatMoney(_deal.Commissions?.PartnerCommission);
        public string RealizedCopyTradingCommission => PositionViewModel.FormatMoney(_deal.Commissions?.CopyTradingCommission);
        public string RealizedCurrencyConversionFee => PositionViewModel.FormatMoney(_deal.PnlConversionFee);
        public bool AreSwapsVisible => _deal.Swap != 0m;
        public bool AreCommissionsAndFeesVisible => (_deal.Commissions?.TotalCommission ?? 0m) != 0m || _deal.PnlConversionFee != 0m;
    }
}
