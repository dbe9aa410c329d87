/*
 * Lighter closing deal that adds offsets, an execution price, a filled size and labels to
 * BaseDeal. Its position open time comes from the earliest offset, which is found once in the
 * constructor after Offsets is stored. Filled size, label, comment and channel are not constructor
 * arguments; the creator sets them through init accessors.
 */
using System;
using System.Linq;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trade.TradeStatistics;
using Common.Domain.Traders;

namespace Common.Domain.Deals
{
    public class ClosingLightDeal : BaseDeal, IClosingLightDeal, INetProfitItem
    {
        /// <summary>
        /// Cached earliest offset, written only by CalculateFirstOffset and read by
        /// PositionOpenTime.
        /// </summary>
        private IClosingDealOffset _firstOffset;

        public ClosingLightDeal(long id, long? priceSnapshotId, long positionId, long orderId, ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide,
            DealType dealType, DateTime executionTime, DateTime createTime, IProfitCalculationService profitCalculationService, ILightClosePositionDetails? closePositionDetails,
            decimal? balance, bool? isMirroringCommissionInner, IClosingDealOffset[] dealOffsets, decimal? executionPrice, decimal baseToUsdConversionRate) :
            base(id, priceSnapshotId, positionId, orderId, symbol, dealStatus, tradeSide, dealType, executionTime, createTime,
                profitCalculationService, closePositionDetails, balance, isMirroringCommissionInner, baseToUsdConversionRate)
        {
            Offsets = dealOffsets;
            ExecutionPrice = executionPrice;
            // Must follow the Offsets assignment; an empty offsets array makes First throw here,
            // so construction fails.
            CalculateFirstOffset();
        }

        public DateTime PositionOpenTime => _firstOffset.ExecutionTime;

        public IClosingDealOffset[] Offsets { get; }

        public decimal? ExecutionPrice { get; }

        public Size FilledSize { get; init; }

        /// <summary>Filled less closed, as a deal's opening size.</summary>
        public Size OpeningSize => ClosedSize == null ? FilledSize : FilledSize - ClosedSize;

        public string Label { get; init; }

        public string Comment { get; init; }

        public string Channel { get; init; }

        private void CalculateFirstOffset()
        {
            // A single offset skips the sort; otherwise the earliest execution time wins, so
            // offsets at 10:05 and 09:30 give 09:30.
            _firstOffset = Offsets.Length == 1 ? Offsets[0] : Offsets.OrderBy(offset => offset.ExecutionTime).First();
        }
    }
}
