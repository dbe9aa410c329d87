/*
 * Immutable deal record shared by the deal types. The constructor copies ids, times, side, type
 * and status. When close details are supplied, it also copies commissions, conversion fee, closed
 * size, entry price, gross profit and swap, and asks the profit service for net profit. Without
 * close details, commissions are built as zeros and the profit fields keep their zero or null
 * defaults. The position impact is derived last, from the status and from whether close details
 * were present.
 */
using System;
using System.Diagnostics;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Deals
{
    [DebuggerDisplay("DID{Id}")]
    public abstract class BaseDeal
    {
        protected BaseDeal(long id, long? priceSnapshotId, long positionId, long orderId, ISymbol symbol, DealStatus dealStatus,
            TradeSide tradeSide, DealType dealType, DateTime executionTime, DateTime createTime, IProfitCalculationService profitCalculationService,
            ILightClosePositionDetails? closePositionDetails, decimal? balance, bool? isMirroringCommissionInner, decimal baseToUsdConversionRate)
        {
            Id = id;
            CreateTime = createTime;
            ExecutionTime = executionTime;
            this.DealType = dealType;
            TradeSide = tradeSide;
            this.DealStatus = dealStatus;
            Symbol = symbol;
            OrderId = orderId;
            PositionId = positionId;
            DepthSnapshotId = priceSnapshotId;
            Balance = balance;
            BaseToUsdConversionRate = baseToUsdConversionRate;

            // Close details are what mark this deal as closing a position, as
            // CalculatePositionImpact shows.
            if (closePositionDetails != null)
            {
                Commissions = new Commissions(closePositionDetails.Commission, closePositionDetails.PartnerCommission,
                    closePositionDetails.FollowerCommission, isMirroringCommissionInner);
                PnlConversionFee = closePositionDetails.PnlConversionFee;
                ClosedSize = closePositionDetails.ClosedSize;
                EntryPrice = closePositionDetails.EntryPrice;
                GrossProfit = closePositionDetails.GrossProfit;
                Swap = closePositionDetails.Swap;
                // Must run after GrossProfit, Swap, Commissions and PnlConversionFee are assigned,
                // since it reads those properties.
                NetProfit = profitCalculationService.CalculateNetProfit(GrossProfit, Swap, Commissions, PnlConversionFee);
            }
            else
            {
                // Zero commissions with a null mirroring flag keep Commissions non-null for deals
                // without close details.
                Commissions = new Commissions(decimal.Zero, decimal.Zero, decimal.Zero, null);
            }

            // Runs after DealStatus is set, because the impact switch reads that property.
            PositionImpact = CalculatePositionImpact(closePositionDetails);
        }

        public decimal PnlConversionFee { get; }

        public long? DepthSnapshotId { get; }

        public decimal GrossProfit { get; }

        public Commissions Commissions { get; }

        public decimal Swap { get; }

        public long PositionId { get; }

        public long OrderId { get; }

        public Size? ClosedSize { get; }

        public decimal NetProfit { get; }

        public ISymbol Symbol { get; }

        public DealStatus DealStatus { get; }

        public TradeSide TradeSide { get; }

        public DealType DealType { get; }

        public PositionImpact? PositionImpact { get; }

        public DateTime ExecutionTime { get; }

        public DateTime CreateTime { get; }

        public long Id { get; }

        public decimal? EntryPrice { get; }

        public decimal? Balance { get; }

        /// <summary>
        /// Filled and partially filled deals open a position when there are no close details and
        /// close one otherwise; for example, a Filled deal with close details gives Closing. Any
        /// other status gives null, which Deal treats as an error deal.
        /// </summary>
        private PositionImpact? CalculatePositionImpact(ILightClosePositionDetails closePositionDetails)
        {
            switch (DealStatus)
            {
                case DealStatus.Filled:
                case DealStatus.PartiallyFilled:
                    return closePositionDetails == null ? Domain.Deals.PositionImpact.Opening : Domain.Deals.PositionImpact.Closing;
                default:
                    return null;
            }
        }

        public decimal BaseToUsdConversionRate { get; }
    }
}
