/*
 * Fills the six shared deal-details cards from one closed copy deal, with a single object
 * implementing all six card interfaces. Fields that every ICopyDeal has (symbol, side, filled
 * volume, execution time, net profit, id) are always shown. The rest come from the concrete
 * CopyDeal and are null or hidden when the deal is another implementation. Rows with no copy data,
 * such as requested size, spot price, label and offsets, are fixed to null or hidden. Numbers and
 * times use invariant culture throughout.
 */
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
    /// The deal details cards (the trade app's card views) over a strategy's closed deal: its symbol,
    /// side, filled and opening volume, times, prices, result with its charges, position, impact and
    /// channel, as far as the hub tells them (a deal from the hub, CopyDeal); the rows it has no value for stay hidden.
    /// </summary>
    public sealed class CopyDealDetailsCards : NotifyPropertyChangedBase, IDealDetailsSymbolCardViewModel, IDealDetailsTimeCardViewModel,
        IDealDetailsResultsAndFeeCardViewModel, IDealDetailsVolumeCardViewModel, IDealDetailsPriceCardViewModel, IDealDetailsInfoCardViewModel
    {
        /// <summary>
        /// One empty offsets list shared by every instance for both offset lists, which are always
        /// hidden.
        /// </summary>
        private static readonly IDealOffsetsViewModel NoOffsets = new DealOffsetsViewModel(Enumerable.Empty<IDealOffsetViewModel>());
        private readonly ICopyDeal _deal;
        /// <summary>
        /// Null when the deal is not a CopyDeal; every detail row below checks it.
        /// </summary>
        private readonly CopyDeal _details;

        public CopyDealDetailsCards(ICopyDeal deal)
        {
            _deal = deal;
            _details = deal as CopyDeal;
        }

        /// <summary>
        /// Null stays null; otherwise the time goes through ToLocalTime and a fixed day.month.year
        /// pattern, whatever the device culture.
        /// </summary>
        private static string Time(DateTime? time) => time?.ToLocalTime().ToString("HH:mm:ss dd.MM.yyyy", CultureInfo.InvariantCulture);
        /// <summary>
        /// Falls back to 2 digits without details.
        /// </summary>
        private string Money(decimal? amount) => CopyFormat.Money(amount, _details?.MoneyDigits ?? 2);
        /// <summary>
        /// Uses the symbol's price digits when the symbol and its digits info are known, else the
        /// raw invariant number; 1.1 with no symbol gives "1.1".
        /// </summary>
        private string Price(decimal? price) => price is decimal p ? _deal.Symbol?.DigitsInfo?.FormatPrice(p) ?? p.ToString(CultureInfo.InvariantCulture) : null;

        public string SymbolNameTitle => MobileStrings.Symbol;
        public string SymbolName => _deal.Symbol?.Name;
        public string SymbolDescriptionTitle => MobileStrings.SymbolDescription;
        public string SymbolDescription => _details?.SymbolDescription;
        /// <summary>
        /// The opening side is the opposite of the closing deal's side: a closing Sell shows Buy.
        /// Any side other than Buy maps to Buy.
        /// </summary>
        public string OpeningDirection => (_deal.TradeSide == Common.Domain.Traders.TradeSide.Buy ? Common.Domain.Traders.TradeSide.Sell : Common.Domain.Traders.TradeSide.Buy).ToString();
        public string ClosingDirection => _deal.TradeSide.ToString();
        public bool IsClosingDirectionVisible => true;

        public string OpeningTime => Time(_deal.ClosePositionDetail?.PositionOpenTime);
        public string ExecutionTime => Time(_details?.CreateTime);
        public string ClosingTime => Time(_deal.ExecutionTime);
        /// <summary>
        /// Milliseconds from creation to execution, cut to an int: created 10:00:00.000 and
        /// executed 10:00:01.250 gives "1250". A negative gap still formats, but
        /// IsMatchingTimeVisible hides the row.
        /// </summary>
        public string MatchingTime => _details == null ? null : ((int)(_deal.ExecutionTime - _details.CreateTime).TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
        public bool IsExecutionTimeVisible => _details != null;
        public bool IsMatchingTimeVisible => _details != null && _deal.ExecutionTime >= _details.CreateTime;
        public bool IsClosingTimeVisible => true;

        public string GrossRealizedPnL => Money(_details?.GrossProfit);
        /// <summary>
        /// Prefers the close detail's net profit over the deal's own and always shows two decimals,
        /// not the deal's money digits: 12.5 gives "12.50".
        /// </summary>
        public string NetRealizedPnL => (_deal.ClosePositionDetail?.NetProfit ?? _deal.NetProfit).ToString("0.00", CultureInfo.InvariantCulture);
        public string RealizedSwapsTitle => MobileStrings.Swap;
        public string RealizedSwaps => Money(_details?.Swap);
        public string RealizedBrokerCommission => Money(_details?.Commission);
        public string RealizedPartnerCommission => Money(_details?.IntroducingBrokerCommission);
        public string RealizedCopyTradingCommission => Money(_details?.MirroringCommission);
        public string RealizedCurrencyConversionFee => Money(_details?.PnlConversionFee);
        public bool AreSwapsVisible => _details?.Swap != null;
        /// <summary>
        /// The whole commissions-and-fees block depends on Commission alone, even when other
        /// charges have values.
        /// </summary>
        public bool AreCommissionsAndFeesVisible => _details?.Commission != null;

        public string FilledSizeTitle => MobileStrings.Quantity;
        public string OpeningSizeTitle => MobileStrings.Quantity;
        public string RequestedSizeTitle => null;
        public string FilledSizeValue => _deal.FilledVolume.ToString("0.##", CultureInfo.InvariantCulture);
        /// <summary>
        /// Filled minus closed volume, with "0.##" dropping trailing zeros: filled 3.5 and closed 1
        /// gives "2.5". Without details the closed part counts as 0.
        /// </summary>
        public string OpeningSizeValue => (_deal.FilledVolume - (_details?.ClosedVolume ?? 0m)).ToString("0.##", CultureInfo.InvariantCulture);
        public string RequestedSizeValue => null;
        /// <summary>
        /// Filled volume times the base-to-USD rate at 2 digits, so 1000 at 1.1 gives 1100.00 USD.
        /// The visibility check also guarantees that _details is non-null here.
        /// </summary>
        public string ClosingUsdVolume => AreUsdVolumesVisible ? CopyFormat.Money(_deal.FilledVolume * _details.BaseToUsdConversionRate, 2, "USD") : null;
        public string FilledUsdVolume => ClosingUsdVolume;
        public string ClientBuysVolume => null;
        public string ClientSellsVolume => null;
        public bool AreUsdVolumesVisible => _details != null && _details.BaseToUsdConversionRate != 0m;
        public bool AreBuySellFieldsVisible => false;
        public bool IsRequestedSizeVisible => false;

        public string OpeningPrice => Price(_details?.EntryPrice);
        public string ClosingPriceSource => null;
        public string ClosingPrice => Price(_details?.ExecutionPrice);
        public string OppositeClosingPrice => null;
        public string SpotPrice => null;
        public string EntryPriceSource => null;
        public string EntryPrice => null;
        public string OppositeEntryPrice => null;
        public bool IsSpotPriceVisible => false;
        public bool IsEntryPriceVisible => false;
        public bool IsClosingPriceVisible => _details != null;
        public bool IsOpeningPriceVisible => _details?.EntryPrice != null;
        public IMobileCommand EntryPriceClickCommand => null;

        public string DealID => _deal.DealId.ToString(CultureInfo.InvariantCulture);
        public string StatusString => StatusValue.ToString();
        /// <summary>
        /// Without details the deal is reported as Filled.
        /// </summary>
        public DealStatus StatusValue => _details?.Status ?? DealStatus.Filled;
        public string RequestingOrder => null;
        public string ResultingPosition => _details?.PositionId?.ToString(CultureInfo.InvariantCulture);
        public string PositionImpact => PositionImpactLocalizationService.Localize(_details?.PositionImpact);
        public string Channel => _details?.Channel;
        public string Label => null;
        public string Comment => null;
        public bool IsChannelVisible => !string.IsNullOrEmpty(Channel);
        public IDealOffsetsViewModel ClosingDealsViewModel => NoOffsets;
        public IDealOffsetsViewModel ClosedByDealsViewModel => NoOffsets;
        public bool AreClosingDealsVisible => false;
        public bool AreClosedByDealsVisible => false;
        public bool IsRequestingOrderVisible => false;
        public bool IsPositionImpactVisible => _details?.PositionImpact != null;
        public bool AreLabelAndCommentVisible => false;
    }
}
