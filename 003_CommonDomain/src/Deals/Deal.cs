/*
 * Full deal record that extends BaseDeal with volumes, sizes, labels, channels, an equity range
 * and the market depth seen at execution. The constructor derives USD volumes from the base-to-USD
 * rate and turns the execution price into a Quote using the symbol's digit info. It builds sizes
 * either from a stake or from a volume and lot size, and copies closing volume and equity figures
 * only when close details exist. Later, UpdateDepthSnapshot picks a spot rate from a snapshot and
 * then stores the snapshot, which raises DepthSnapshotReceived for listeners.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.Domain.Extensions;
using Common.Domain.PriceSnapshot;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Deals
{
    [DebuggerDisplay("DID{Id}")]
    public class Deal : BaseDeal, IDeal
    {
        /// <summary>
        /// Backing field for DepthSnapshot; it stays null until UpdateDepthSnapshot runs.
        /// </summary>
        private IDepthSnapshot _depthSnapshot;

        public Deal(long id, long? priceSnapshotId, long positionId, long orderId, decimal filledVolume, decimal requestedVolume, string? label, string? comment,
            string? channel, ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide, DealType dealType, DateTime executionTime, DateTime createTime, IProfitCalculationService profitCalculationService,
            decimal? executionPrice, ClosePositionDetails? closePositionDetails, decimal? balance, decimal baseToUsdConversionRate, bool? isMirroringCommissionInner,
            decimal? stake, decimal lotSize, decimal? marginRate, IReadOnlyCollection<AdditionalChannel>? additionalChannel)
            : base(id, priceSnapshotId, positionId, orderId, symbol, dealStatus, tradeSide, dealType,
                executionTime, createTime, profitCalculationService, closePositionDetails, balance, isMirroringCommissionInner, baseToUsdConversionRate)
        {
            PositionOpenTime = closePositionDetails?.PositionOpenTime;
            Stake = stake;
            ClosePositionDetails = closePositionDetails;
            IsMirroringCommissionInner = isMirroringCommissionInner;
            LotSize = lotSize;
            Channel = channel;
            Label = label;
            Comment = comment;
            AdditionalChannels = additionalChannel;
            MarginRate = marginRate;
            RequestedVolume = requestedVolume;
            FilledVolume = filledVolume;
            // BaseToUsdConversionRate is already set by the base constructor, so for example 1000
            // filled at a rate of 1.1 gives 1100.
            FilledUsdVolume = filledVolume * BaseToUsdConversionRate;
            ExecutionPrice = executionPrice.ToQuote(symbol.DigitsInfo);
            // A stake takes precedence over volume; without a stake the size is computed from the
            // volume and the lot size.
            RequestedSize = stake.HasValue ? Size.FromStake(stake.Value) : Size.FromVolume(requestedVolume, lotSize);
            // With a stake, the filled size is the full stake if anything filled and zero
            // otherwise, so a stake of 50 with filled volume 0 gives a zero-stake size.
            FilledSize = stake.HasValue ? Size.FromStake(filledVolume > decimal.Zero ? stake.Value : decimal.Zero) : Size.FromVolume(filledVolume, lotSize);

            // Without close details, the closed volumes and quote rate stay zero and the equity
            // range stays null.
            if (closePositionDetails != null)
            {
                ClosedVolume = closePositionDetails.ClosedSize.Volume;
                ClosedUsdVolume = ClosedVolume * BaseToUsdConversionRate;
                MinEquity = closePositionDetails.MinEquity;
                MaxEquity = closePositionDetails.MaxEquity;
                QuoteToDepositConversionRate = closePositionDetails.QuoteToDepositConversionRate;
            }
        }

        /// <summary>
        /// A null impact comes from a status other than filled or partially filled in BaseDeal.
        /// </summary>
        private bool IsWithError => PositionImpact == null;

        private TradeSide InvertTradeSide => TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;

        public DateTime? PositionOpenTime { get; }

        public Size RequestedSize { get; }

        /// <summary>
        /// ClosedSize is null when there were no close details, so the whole filled size counts as
        /// opening; otherwise the opening size is what remains after the closed size.
        /// </summary>
        public Size OpeningSize => ClosedSize == null ? FilledSize : FilledSize - ClosedSize;

        public Size FilledSize { get; }

        public decimal? Stake { get; }
        
        public decimal? SpotRate { get; private set; }

        /// <summary>
        /// A buy takes the lowest non-null ask and a sell the highest non-null bid; for example,
        /// asks of 1.2, none and 1.1 give 1.1. If no record has the needed side, SpotRate keeps its
        /// previous value, but the snapshot is still stored and the event still fires.
        /// </summary>
        public void UpdateDepthSnapshot(IDepthSnapshot depthSnapshot)
        {
            var records = depthSnapshot.Depthes;

            if (TradeSide == TradeSide.Buy)
            {
                var filteredArray = records.Where(x => x.Ask != null).ToArray();
                if (filteredArray.Any())
                {
                    SpotRate = filteredArray.Min(x => x.Ask);
                }
            }
            else
            {
                var filteredArray = records.Where(x => x.Bid != null).ToArray();
                if (filteredArray.Any())
                {
                    SpotRate = filteredArray.Max(x => x.Bid);
                }
            }

            // Assigned last so that DepthSnapshotReceived handlers already see the updated
            // SpotRate.
            DepthSnapshot = depthSnapshot;
        }

        public IDepthSnapshot? DepthSnapshot
        {
            get => _depthSnapshot;
            private set
            {
                _depthSnapshot = value;
                // Fires on every assignment, including when the same snapshot is set again.
                DepthSnapshotReceived.Raise();
            }
        }

        public event Action? DepthSnapshotReceived;

        /// <summary>
        /// Error deals and opening deals keep their own side; a closing deal reports the opposite
        /// side as the one that opened the position, so a closing Sell gives Buy.
        /// </summary>
        public TradeSide OpeningTradeSide => IsWithError || PositionImpact == Domain.Deals.PositionImpact.Opening ? TradeSide : InvertTradeSide;

        /// <summary>
        /// Null for opening deals; closing deals and error deals return their own side.
        /// </summary>
        public TradeSide? ClosingTradeSide => PositionImpact == Domain.Deals.PositionImpact.Opening ? (TradeSide?)null : TradeSide;

        public ILightClosePositionDetails? ClosePositionDetails { get; }

        public bool? IsMirroringCommissionInner { get; }

        public decimal LotSize { get; }

        public string? Label { get; }

        public string? Comment { get; }

        public string? Channel { get; }

        public IReadOnlyCollection<AdditionalChannel>? AdditionalChannels { get; }

        public decimal? MinEquity { get; }

        public decimal? MaxEquity { get; }

        public decimal ClosedUsdVolume { get; }

        public decimal FilledUsdVolume { get; }

        public Commissions? UnrealizedCommission { get; set; }

        public decimal? MarginRate { get; }

        public decimal QuoteToDepositConversionRate { get; }

        public decimal FilledVolume { get; }
        
        public decimal ClosedVolume { get; }

        public decimal RequestedVolume { get; }
        
        public Quote? ExecutionPrice { get; }
    }
}
