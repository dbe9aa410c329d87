/*
 * Provides the details tab's cards for an open position. One object serves the info, protections,
 * unrealized P&L and additional-info card interfaces straight from the live position. It refreshes
 * every property whenever the position updates or its profit changes. A separate card sums the
 * realized figures from the deals that closed parts of the position and refreshes whenever the
 * deal list changes. Missing prices, times and distances show as "-". Both cards hold event
 * subscriptions until they are disposed.
 */
using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsInfoCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string SymbolTitle { get; }
        string SymbolName { get; }
        string PositionIdString { get; }
        string Status { get; }
        string TradeSide { get; }
        string QuantityTitle { get; }
        string Quantity { get; }
        string EntryPrice { get; }
        string OpenDateTime { get; }
        string LastUpdateDateTime { get; }
    }

    public interface IPositionDetailsProtectionsCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string StopLoss { get; }
        string TakeProfit { get; }
        string StopLossDistancePipsTitle { get; }
        string TakeProfitDistancePipsTitle { get; }
        string DistanceInPipsForStopLoss { get; }
        string DistanceInPipsForTakeProfit { get; }
    }

    public interface IPositionDetailsPnLCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string NetProfitTitle { get; }
        string GrossProfitTitle { get; }
        string NetProfit { get; }
        string GrossProfit { get; }
        string Swap { get; }
        string BrokerCommission { get; }
        string PartnerCommission { get; }
        string FollowerCommission { get; }
        bool IsSwapVisible { get; }
        bool IsCommissionsVisible { get; }
    }

    public interface IPositionDetailsUnrealizedPnLCardViewModel : IPositionDetailsPnLCardViewModel
    {
        string UnrealizedSwapsTitle { get; }
        string PnlConversionFee { get; }
    }

    public interface IPositionDetailsProfitCardViewModel : IPositionDetailsPnLCardViewModel
    {
        string RealizedSwapsTitle { get; }
    }

    public interface IPositionDetailsAdditionalInfoCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string Label { get; }
        string Comment { get; }
        string Channel { get; }
        bool IsChannelVisible { get; }
    }

    /// <summary>
    /// The details tab's cards, read from the open position: what it is, its protections and their distance in
    /// pips from the current price, its unrealized P&amp;L with swaps and commissions, and its label, comment and channel.
    /// </summary>
    public sealed class PositionDetailsCardsViewModel : NotifyPropertyChangedBase, IPositionDetailsInfoCardViewModel, IPositionDetailsProtectionsCardViewModel,
                                                        IPositionDetailsUnrealizedPnLCardViewModel,
                                                        IPositionDetailsAdditionalInfoCardViewModel, IDisposable
    {
        private readonly IPosition _position;

        public PositionDetailsCardsViewModel(IPosition position)
        {
            _position = position;
            _position.Updated += OnChanged;
            _position.ProfitChanged += OnProfitChanged;
        }

        public string SymbolTitle => MobileStrings.Symbol;
        public string SymbolName => _position.Symbol?.Name;
        /// <summary>
        /// The ID is formatted in the invariant culture, so it never gets group separators.
        /// </summary>
        public string PositionIdString => _position.Id.ToString(CultureInfo.InvariantCulture);
        /// <summary>
        /// Status and side are shown as their enum names, not localized text.
        /// </summary>
        public string Status => _position.Status.ToString();
        public string TradeSide => _position.TradeSide.ToString();
        public string QuantityTitle => MobileStrings.Quantity;
        public string Quantity => PositionViewModel.FormatSize(_position.Quantity);
        public string EntryPrice => Price(_position.EntryPrice);
        public string OpenDateTime => Time(_position.OpenTime);
        public string LastUpdateDateTime => Time(_position.UtcLastUpdateTime);

        public string StopLoss => Price(_position.StopLoss);
        public string TakeProfit => Price(_position.TakeProfit);
        public string StopLossDistancePipsTitle => MobileStrings.Pips;
        public string TakeProfitDistancePipsTitle => MobileStrings.Pips;
        public string DistanceInPipsForStopLoss => Pips(_position.StopLoss);
        public string DistanceInPipsForTakeProfit => Pips(_position.TakeProfit);

        public string NetProfitTitle => MobileStrings.NetPL;
        public string GrossProfitTitle => MobileStrings.GrossPL;
        public string NetProfit => PositionViewModel.FormatMoney(_position.Profits?.NetProfit);
        public string GrossProfit => PositionViewModel.FormatMoney(_position.Profits?.GrossProfit);
        public string Swap => PositionViewModel.FormatMoney(_position.Swap);
        public string BrokerCommission => PositionViewModel.FormatMoney(_position.Commissions?.BrokerCommission);
        public string PartnerCommission => PositionViewModel.FormatMoney(_position.Commissions?.PartnerCommission);
        public string FollowerCommission => PositionViewModel.FormatMoney(_position.Commissions?.CopyTradingCommission);
        /// <summary>
        /// The swap row is hidden when the swap is exactly zero.
        /// </summary>
        public bool IsSwapVisible => _position.Swap != 0m;
        /// <summary>
        /// A position without a commissions object, or with a total of zero, hides the commission
        /// rows.
        /// </summary>
        public bool IsCommissionsVisible => _position.Commissions?.TotalCommission is { } total && total != 0m;
        public string UnrealizedSwapsTitle => MobileStrings.Swap;
        public string PnlConversionFee => PositionViewModel.FormatMoney(_position.PnlConversionFeeRate);

        public string Label => _position.Label;
        public string Comment => _position.Comment;
        public string Channel => _position.Channel;
        public bool IsChannelVisible => !string.IsNullOrEmpty(_position.Channel);

        /// <summary>
        /// A null price shows "-". Otherwise the price uses the symbol's digit formatting, and
        /// falls back to the invariant decimal when the symbol or its digits info is missing.
        /// </summary>
        private string Price(decimal? price) => price is { } p ? _position.Symbol?.DigitsInfo?.FormatPrice(p) ?? p.ToString(CultureInfo.InvariantCulture) : "-";

        /// <summary>
        /// A fixed pattern, hours and minutes then day, month and year, in the invariant culture,
        /// so the text does not depend on the device locale; null gives "-".
        /// </summary>
        private static string Time(DateTime? time) => time?.ToString("HH:mm dd.MM.yyyy", CultureInfo.InvariantCulture) ?? "-";

        /// <summary>Distance from the price the position would close at now to the protection, in the symbol's pips.</summary>
        private string Pips(decimal? protection)
        {
            var pipSize = _position.Symbol?.DigitsInfo?.PipSize;
            // It shows "-" unless there is a protection price, an estimated close price and a
            // nonzero pip size; the zero check avoids dividing by zero.
            if (protection is not { } price || _position.EstimatedClosePrice is not { } current || pipSize is not { } size || size == 0m)
                return "-";
            // The absolute difference is used, so the text does not say which side of the price
            // the protection is on. Example: protection 1.1050, close 1.1000, pip 0.0001 gives
            // "50"; a result of 12.34 gives "12.3".
            return (Math.Abs(price - current) / size).ToString("0.#", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// PropertyChanged(null) makes every card property reread, since any of them can depend on
        /// the updated position.
        /// </summary>
        private void OnChanged(IPosition position) => RaisePropertyChanged(null);
        private void OnProfitChanged() => RaisePropertyChanged(null);

        public void Dispose()
        {
            _position.Updated -= OnChanged;
            _position.ProfitChanged -= OnProfitChanged;
        }
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>What the position has realized so far: the sums over the deals that closed parts of it.</summary>
    public sealed class PositionRealizedPnLCardViewModel : NotifyPropertyChangedBase, IPositionDetailsProfitCardViewModel, IDisposable
    {
        private readonly IPosition _position;
        private readonly ILightDealRepository _deals;

        public PositionRealizedPnLCardViewModel(IPosition position, ILightDealRepository deals)
        {
            _position = position;
            _deals = deals;
            _deals.Items.Changed += OnChanged;
        }

        /// <summary>
        /// Each read filters the whole deal list by this position's ID again, so the sums always
        /// match the current deals.
        /// </summary>
        private IClosingLightDeal[] Closings => _deals.Items.Where(d => d.PositionId == _position.Id).ToArray();

        public string NetProfitTitle => MobileStrings.NetPL;
        public string GrossProfitTitle => MobileStrings.GrossPL;
        public string RealizedSwapsTitle => MobileStrings.Swap;
        /// <summary>
        /// With no closing deals every sum is zero, so the card shows zero amounts rather than "-".
        /// </summary>
        public string NetProfit => PositionViewModel.FormatMoney(Closings.Sum(d => d.NetProfit));
        public string GrossProfit => PositionViewModel.FormatMoney(Closings.Sum(d => d.GrossProfit));
        public string Swap => PositionViewModel.FormatMoney(Closings.Sum(d => d.Swap));
        /// <summary>
        /// A deal without a commissions object adds zero.
        /// </summary>
        public string BrokerCommission => PositionViewModel.FormatMoney(Closings.Sum(d => d.Commissions?.BrokerCommission ?? 0m));
        public string PartnerCommission => PositionViewModel.FormatMoney(Closings.Sum(d => d.Commissions?.PartnerCommission ?? 0m));
        public string FollowerCommission => PositionViewModel.FormatMoney(Closings.Sum(d => d.Commissions?.CopyTradingCommission ?? 0m));
        /// <summary>
        /// Visible if any single deal has a nonzero swap, even when the deals' swaps sum to zero.
        /// </summary>
        public bool IsSwapVisible => Closings.Any(d => d.Swap != 0m);
        public bool IsCommissionsVisible => Closings.Any(d => (d.Commissions?.TotalCommission ?? 0m) != 0m);

        /// <summary>
        /// Any change to the deal list refreshes every property, whichever position the change was
        /// for.
        /// </summary>
        private void OnChanged() => RaisePropertyChanged(null);

        public void Dispose() => _deals.Items.Changed -= OnChanged;
    }
}
