/*
 * Turns one closing deal from the history into the cards of the deal-details screen: symbol, time,
 * results and fees, volume, price, and info. Every card wraps the same IClosingLightDeal and
 * computes its values on each read. The exceptions are the info card's impact text and offset
 * lists, which it builds in its constructor. Rows that a light closing deal can't fill return null
 * or a visibility flag of false. Money and sizes go through PositionViewModel's formatters; times,
 * ids and the matching delay use the invariant culture.
 */
using System.Globalization;
using Common.Domain.Deals;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.ViewModels.DealDetails.Symbol
{
    public interface IDealDetailsSymbolCardViewModel : System.ComponentModel.INotifyPropertyChanged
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
    public sealed class DealDetailsSymbolCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsSymbolCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsSymbolCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string SymbolNameTitle => MobileStrings.Symbol;
        /// <summary>
        /// A missing symbol yields null for both the name and the description.
        /// </summary>
        public string SymbolName => _deal.Symbol?.Name;
        public string SymbolDescriptionTitle => MobileStrings.SymbolDescription;
        public string SymbolDescription => _deal.Symbol?.Description;
        /// <summary>
        /// Shows the opposite of the deal's side, since a closing deal trades against the position:
        /// a Buy close yields "Sell" as the opening direction.
        /// </summary>
        public string OpeningDirection => (_deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy).ToString();
        /// <summary>
        /// The enum's ToString gives the member name, such as "Buy".
        /// </summary>
        public string ClosingDirection => _deal.TradeSide.ToString();
        public bool IsClosingDirectionVisible => true;
    }
}

namespace Mobile.ViewModels.DealDetails.Time
{
    public interface IDealDetailsTimeCardViewModel : System.ComponentModel.INotifyPropertyChanged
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
    public sealed class DealDetailsTimeCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsTimeCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsTimeCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string OpeningTime => Format(_deal.PositionOpenTime);
        /// <summary>
        /// The execution row shows when the closing deal was created; the closing row below shows
        /// when it executed.
        /// </summary>
        public string ExecutionTime => Format(_deal.CreateTime);
        public string ClosingTime => Format(_deal.ExecutionTime);
        /// <summary>
        /// Milliseconds from creation to execution, truncated by the int cast. A deal created at
        /// 12:00:00.000 and executed at 12:00:00.250 gives "250".
        /// </summary>
        public string MatchingTime => ((int)(_deal.ExecutionTime - _deal.CreateTime).TotalMilliseconds).ToString(CultureInfo.InvariantCulture);
        public bool IsExecutionTimeVisible => true;
        /// <summary>
        /// Hidden when execution precedes creation, so a negative delay is never shown.
        /// </summary>
        public bool IsMatchingTimeVisible => _deal.ExecutionTime >= _deal.CreateTime;
        public bool IsClosingTimeVisible => true;

        /// <summary>
        /// Fixed pattern and invariant culture: hours, minutes and seconds first, then day, month
        /// and four-digit year, whatever the device culture.
        /// </summary>
        private static string Format(System.DateTime time) => time.ToString("HH:mm:ss dd.MM.yyyy", CultureInfo.InvariantCulture);
    }
}

namespace Mobile.ViewModels.DealDetails.ResultsAndFee
{
    public interface IDealDetailsResultsAndFeeCardViewModel : System.ComponentModel.INotifyPropertyChanged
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
    public sealed class DealDetailsResultsAndFeeCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsResultsAndFeeCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsResultsAndFeeCardViewModel(IClosingLightDeal deal) => _deal = deal;

        public string GrossRealizedPnL => PositionViewModel.FormatMoney(_deal.GrossProfit);
        public string NetRealizedPnL => PositionViewModel.FormatMoney(_deal.NetProfit);
        public string RealizedSwapsTitle => MobileStrings.Swap;
        public string RealizedSwaps => PositionViewModel.FormatMoney(_deal.Swap);
        /// <summary>
        /// When Commissions is null, each commission row hands null to the formatter.
        /// </summary>
        public string RealizedBrokerCommission => PositionViewModel.FormatMoney(_deal.Commissions?.BrokerCommission);
        public string RealizedPartnerCommission => PositionViewModel.FormatMoney(_deal.Commissions?.PartnerCommission);
        public string RealizedCopyTradingCommission => PositionViewModel.FormatMoney(_deal.Commissions?.CopyTradingCommission);
        public string RealizedCurrencyConversionFee => PositionViewModel.FormatMoney(_deal.PnlConversionFee);
        /// <summary>
        /// Only an exact zero hides the swap row. Any other swap, positive or negative, shows it.
        /// </summary>
        public bool AreSwapsVisible => _deal.Swap != 0m;
        /// <summary>
        /// Missing commissions count as zero. The section shows if either the total commission or
        /// the conversion fee is nonzero, so a total of 0 with a fee of 0.5 still shows it.
        /// </summary>
        public bool AreCommissionsAndFeesVisible => (_deal.Commissions?.TotalCommission ?? 0m) != 0m || _deal.PnlConversionFee != 0m;
    }
}

namespace Mobile.ViewModels.DealDetails.Volume
{
    public interface IDealDetailsVolumeCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string FilledSizeTitle { get; }
        string OpeningSizeTitle { get; }
        string RequestedSizeTitle { get; }
        string FilledSizeValue { get; }
        string OpeningSizeValue { get; }
        string RequestedSizeValue { get; }
        string ClosingUsdVolume { get; }
        string FilledUsdVolume { get; }
        string ClientBuysVolume { get; }
        string ClientSellsVolume { get; }
        bool AreUsdVolumesVisible { get; }
        bool AreBuySellFieldsVisible { get; }
        bool IsRequestedSizeVisible { get; }
    }

    /// <summary>
    /// The closed size (in units or as a stake), the opening size (filled less closed) and the USD value; a closing deal of
    /// the history carries no requested size and no client buy/sell split, so those rows stay hidden.
    /// </summary>
    public sealed class DealDetailsVolumeCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsVolumeCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsVolumeCardViewModel(IClosingLightDeal deal) => _deal = deal;

        /// <summary>
        /// A null ClosedSize is not a stake, so that case falls back to quantity titles and volume
        /// arithmetic.
        /// </summary>
        private bool IsStake => _deal.ClosedSize?.Kind == Common.Domain.Sizes.DomainSizeKind.Stake;
        /// <summary>
        /// IsStake already proves ClosedSize is non-null. On the volume path, a missing size gives
        /// 0.
        /// </summary>
        private decimal ClosedAmount => IsStake ? _deal.ClosedSize.Stake : _deal.ClosedSize?.Volume ?? 0m;

        /// <summary>
        /// All three size titles make the same stake-or-quantity choice.
        /// </summary>
        public string FilledSizeTitle => IsStake ? MobileStrings.Stake : MobileStrings.Quantity;
        public string OpeningSizeTitle => IsStake ? MobileStrings.Stake : MobileStrings.Quantity;
        public string RequestedSizeTitle => IsStake ? MobileStrings.Stake : MobileStrings.Quantity;
        public string FilledSizeValue => PositionViewModel.FormatSize(ClosedAmount);
        /// <summary>
        /// The opening row reads the deal's OpeningSize with the same stake-or-volume choice, taken
        /// from the closed size's kind.
        /// </summary>
        public string OpeningSizeValue => PositionViewModel.FormatSize(IsStake ? _deal.OpeningSize.Stake : _deal.OpeningSize?.Volume ?? 0m);
        public string RequestedSizeValue => null;
        /// <summary>
        /// A USD value exists only for a volume: 10000 units at a base-to-USD rate of 1.1 gives
        /// 11000 before formatting. A stake passes null instead.
        /// </summary>
        public string ClosingUsdVolume => PositionViewModel.FormatMoney(IsStake ? null : ClosedAmount * _deal.BaseToUsdConversionRate);
        /// <summary>
        /// The filled and closing USD rows always show the same figure.
        /// </summary>
        public string FilledUsdVolume => ClosingUsdVolume;
        public string ClientBuysVolume => null;
        public string ClientSellsVolume => null;
        /// <summary>
        /// Hidden for stakes, and when the rate is 0, which would make the product 0.
        /// </summary>
        public bool AreUsdVolumesVisible => !IsStake && _deal.BaseToUsdConversionRate != 0m;
        public bool AreBuySellFieldsVisible => false;
        public bool IsRequestedSizeVisible => false;
    }
}

namespace Mobile.ViewModels.DealDetails.Price
{
    public interface IDealDetailsPriceCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string OpeningPrice { get; }
        string ClosingPriceSource { get; }
        string ClosingPrice { get; }
        string OppositeClosingPrice { get; }
        string SpotPrice { get; }
        string EntryPriceSource { get; }
        string EntryPrice { get; }
        string OppositeEntryPrice { get; }
        bool IsSpotPriceVisible { get; }
        bool IsEntryPriceVisible { get; }
        bool IsClosingPriceVisible { get; }
        bool IsOpeningPriceVisible { get; }
        Core.Binding.Core.IMobileCommand EntryPriceClickCommand { get; }
    }

    /// <summary>
    /// The position's opening (entry) price and the deal's closing (execution) price, in the symbol's digits. A light
    /// closing deal has no spot rate and no price source, so those rows stay hidden.
    /// </summary>
    public sealed class DealDetailsPriceCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsPriceCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsPriceCardViewModel(IClosingLightDeal deal)
        {
            _deal = deal;
            // Can-execute is always false and the action is empty, so the entry price can't be
            // tapped.
            EntryPriceClickCommand = new Mobile.ViewModels.Commands.MobileCommand(() => { }, () => false);
        }

        /// <summary>
        /// The opening and entry rows both format the position's entry price.
        /// </summary>
        public string OpeningPrice => Format(_deal.EntryPrice);
        public string ClosingPriceSource => null;
        public string ClosingPrice => Format(_deal.ExecutionPrice);
        public string OppositeClosingPrice => null;
        public string SpotPrice => null;
        public string EntryPriceSource => null;
        public string EntryPrice => Format(_deal.EntryPrice);
        public string OppositeEntryPrice => null;
        public bool IsSpotPriceVisible => false;
        public bool IsEntryPriceVisible => false;
        /// <summary>
        /// Each price row hides when its price is missing, which is also when Format returns null.
        /// </summary>
        public bool IsClosingPriceVisible => _deal.ExecutionPrice.HasValue;
        public bool IsOpeningPriceVisible => _deal.EntryPrice.HasValue;
        public Core.Binding.Core.IMobileCommand EntryPriceClickCommand { get; }

        /// <summary>
        /// Uses the symbol's digit formatting when both the symbol and DigitsInfo exist. Otherwise
        /// it falls back to the invariant ToString, so 1.23450m reads "1.23450". A null price gives
        /// null.
        /// </summary>
        private string Format(decimal? price)
            => price is { } p ? _deal.Symbol?.DigitsInfo?.FormatPrice(p) ?? p.ToString(CultureInfo.InvariantCulture) : null;
    }
}

namespace Mobile.ViewModels.DealDetails.Info
{
    using System;
    using System.Linq;
    using Mobile.ViewModels.Apps.TradeApp.History.Offsets;

    public interface IDealDetailsInfoCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string DealID { get; }
        string StatusString { get; }
        DealStatus StatusValue { get; }
        string RequestingOrder { get; }
        string ResultingPosition { get; }
        string PositionImpact { get; }
        string Channel { get; }
        string Label { get; }
        string Comment { get; }
        bool IsChannelVisible { get; }
        IDealOffsetsViewModel ClosingDealsViewModel { get; }
        IDealOffsetsViewModel ClosedByDealsViewModel { get; }
        bool AreClosingDealsVisible { get; }
        bool AreClosedByDealsVisible { get; }
        bool IsRequestingOrderVisible { get; }
        bool IsPositionImpactVisible { get; }
        bool AreLabelAndCommentVisible { get; }
    }

    /// <summary>
    /// The deal's ids, status and impact, and the deals it closed (its offsets, each a link to that deal's details when
    /// the history holds it). The channel, label and comment rows show where the deal carries them.
    /// </summary>
    public sealed class DealDetailsInfoCardViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, IDealDetailsInfoCardViewModel
    {
        private readonly IClosingLightDeal _deal;

        public DealDetailsInfoCardViewModel(IClosingLightDeal deal, IPositionImpactLocalizationService impactLocalization, Func<long, bool> canOpenDeal, Action<long> openDeal)
        {
            _deal = deal;
            // Localized once at construction; the property then returns that stored text.
            PositionImpact = impactLocalization.Localize(deal.PositionImpact);
            // Null Offsets become an empty list. Each offset becomes an item holding its deal id
            // and both callbacks, which that item uses to check whether the deal can be opened and
            // to open it.
            ClosingDealsViewModel = new DealOffsetsViewModel((deal.Offsets ?? Array.Empty<IClosingDealOffset>()).Select(o => new DealOffsetViewModel(o.DealId, canOpenDeal, openDeal)));
            // Always empty, matching AreClosedByDealsVisible, which is always false.
            ClosedByDealsViewModel = new DealOffsetsViewModel(Enumerable.Empty<IDealOffsetViewModel>());
        }

        public string DealID => _deal.Id.ToString(CultureInfo.InvariantCulture);
        public string StatusString => _deal.DealStatus.ToString();
        public DealStatus StatusValue => _deal.DealStatus;
        public string RequestingOrder => _deal.OrderId.ToString(CultureInfo.InvariantCulture);
        public string ResultingPosition => _deal.PositionId.ToString(CultureInfo.InvariantCulture);
        public string PositionImpact { get; }
        public string Channel => _deal.Channel;
        public string Label => _deal.Label;
        public string Comment => _deal.Comment;
        public bool IsChannelVisible => !string.IsNullOrEmpty(_deal.Channel);
        public IDealOffsetsViewModel ClosingDealsViewModel { get; }
        public IDealOffsetsViewModel ClosedByDealsViewModel { get; }
        /// <summary>
        /// A null impact never equals Closing, so offsets show only for deals whose impact is
        /// Closing.
        /// </summary>
        public bool AreClosingDealsVisible => _deal.PositionImpact == Common.Domain.Deals.PositionImpact.Closing;
        public bool AreClosedByDealsVisible => false;
        /// <summary>
        /// An order id of 0 hides the requesting-order row.
        /// </summary>
        public bool IsRequestingOrderVisible => _deal.OrderId != 0;
        public bool IsPositionImpactVisible => _deal.PositionImpact.HasValue;
        /// <summary>
        /// Either a non-empty label or a non-empty comment shows both rows together.
        /// </summary>
        public bool AreLabelAndCommentVisible => !string.IsNullOrEmpty(_deal.Label) || !string.IsNullOrEmpty(_deal.Comment);
    }
}
