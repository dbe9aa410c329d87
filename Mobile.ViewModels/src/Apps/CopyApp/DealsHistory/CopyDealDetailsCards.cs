using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Copy.StrategyProviders.History;
using Common.Domain.Deals;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails
{
    /// <summary>
    /// The deal details cards (the trade app's card views) over a strategy's closed deal. A copy deal
    /// carries its symbol, side, filled volume, times and net result only: the rows it has no value
    /// for stay hidden.
    /// </summary>
    public sealed class CopyDealDetailsCards : NotifyPropertyChangedBase, IDealDetailsSymbolCardViewModel, IDealDetailsTimeCardViewModel,
        IDealDetailsResultsAndFeeCardViewModel, IDealDetailsVolumeCardViewModel, IDealDetailsPriceCardViewModel, IDealDetailsInfoCardViewModel
    {
        private static readonly IDealOffsetsViewModel NoOffsets = new DealOffsetsViewModel(Enumerable.Empty<IDealOffsetViewModel>());
        private readonly ICopyDeal _deal;

        public CopyDealDetailsCards(ICopyDeal deal)
        {
            _deal = deal;
        }

        private static string Time(DateTime? time) => time?.ToLocalTime().ToString("HH:mm:ss dd.MM.yyyy", CultureInfo.InvariantCulture);

        public string SymbolNameTitle => MobileStrings.Symbol;
        public string SymbolName => _deal.Symbol?.Name;
        public string SymbolDescriptionTitle => MobileStrings.SymbolDescription;
        public string SymbolDescription => null;
        public string OpeningDirection => (_deal.TradeSide == Common.Domain.Traders.TradeSide.Buy ? Common.Domain.Traders.TradeSide.Sell : Common.Domain.Traders.TradeSide.Buy).ToString();
        public string ClosingDirection => _deal.TradeSide.ToString();
        public bool IsClosingDirectionVisible => true;

        public string OpeningTime => Time(_deal.ClosePositionDetail?.PositionOpenTime);
        public string ExecutionTime => Time(_deal.ExecutionTime);
        public string ClosingTime => Time(_deal.ExecutionTime);
        public string MatchingTime => null;
        public bool IsExecutionTimeVisible => false;
        public bool IsMatchingTimeVisible => false;
        public bool IsClosingTimeVisible => true;

        public string GrossRealizedPnL => null;
        public string NetRealizedPnL => (_deal.ClosePositionDetail?.NetProfit ?? _deal.NetProfit).ToString("0.00", CultureInfo.InvariantCulture);
        public string RealizedSwapsTitle => null;
        public string RealizedSwaps => null;
        public string RealizedBrokerCommission => null;
        public string RealizedPartnerCommission => null;
        public string RealizedCopyTradingCommission => null;
        public string RealizedCurrencyConversionFee => null;
        public bool AreSwapsVisible => false;
        public bool AreCommissionsAndFeesVisible => false;

        public string FilledSizeTitle => MobileStrings.Quantity;
        public string OpeningSizeTitle => null;
        public string RequestedSizeTitle => null;
        public string FilledSizeValue => _deal.FilledVolume.ToString("0.##", CultureInfo.InvariantCulture);
        public string OpeningSizeValue => null;
        public string RequestedSizeValue => null;
        public string ClosingUsdVolume => null;
        public string FilledUsdVolume => null;
        public string ClientBuysVolume => null;
        public string ClientSellsVolume => null;
        public bool AreUsdVolumesVisible => false;
        public bool AreBuySellFieldsVisible => false;
        public bool IsRequestedSizeVisible => false;

        public string OpeningPrice => null;
        public string ClosingPriceSource => null;
        public string ClosingPrice => null;
        public string OppositeClosingPrice => null;
        public string SpotPrice => null;
        public string EntryPriceSource => null;
        public string EntryPrice => null;
        public string OppositeEntryPrice => null;
        public bool IsSpotPriceVisible => false;
        public bool IsEntryPriceVisible => false;
        public bool IsClosingPriceVisible => false;
        public bool IsOpeningPriceVisible => false;
        public IMobileCommand EntryPriceClickCommand => null;

        public string DealID => _deal.DealId.ToString(CultureInfo.InvariantCulture);
        public string StatusString => DealStatus.Filled.ToString();
        public DealStatus StatusValue => DealStatus.Filled;
        public string RequestingOrder => null;
        public string ResultingPosition => null;
        public string PositionImpact => null;
        public string Channel => null;
        public string Label => null;
        public string Comment => null;
        public bool IsChannelVisible => false;
        public IDealOffsetsViewModel ClosingDealsViewModel => NoOffsets;
        public IDealOffsetsViewModel ClosedByDealsViewModel => NoOffsets;
        public bool AreClosingDealsVisible => false;
        public bool AreClosedByDealsVisible => false;
        public bool IsRequestingOrderVisible => false;
        public bool IsPositionImpactVisible => false;
        public bool AreLabelAndCommentVisible => false;
    }
}
