/*
 * Immutable bundle of the figures reported when a position is closed: own, partner and follower
 * commissions, swap, gross profit, closed size, entry price, conversion rates and fee, equity
 * range, stop-loss trigger method and the position's open time. The constructor stores each
 * argument as given, with no checks. BaseDeal reads the commission, fee, size, price, profit and
 * swap figures to compute net profit. Deal also reads the closed volume, equity range, quote rate
 * and open time. Beyond LightClosePositionDetails, it carries pocket markup and commission, the
 * deposit-to-partner rate, current equity and the stop-loss method.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Deals
{
    public class ClosePositionDetails : ILightClosePositionDetails
    {
        public ClosePositionDetails(decimal commission, decimal swap, decimal grossProfit, Size closedSize, decimal entryPrice,
            decimal quoteToDepositConversionRate, decimal? pocketMarkup, decimal? pocketCommission, decimal followerCommission, decimal partnerCommission, decimal depositToPartnerDepositRate, decimal? equity,
            decimal? minEquity, decimal? maxEquity, OrderTriggerMethod? stopLossTriggerMethod, DateTime positionOpenTime, decimal pnlConversionFee)
        {
            MaxEquity = maxEquity;
            StopLossTriggerMethod = stopLossTriggerMethod;
            PositionOpenTime = positionOpenTime;
            PnlConversionFee = pnlConversionFee;
            MinEquity = minEquity;
            Equity = equity;
            PartnerCommission = partnerCommission;
            DepositToPartnerDepositRate = depositToPartnerDepositRate;
            FollowerCommission = followerCommission;
            QuoteToDepositConversionRate = quoteToDepositConversionRate;
            PocketMarkup = pocketMarkup;
            PocketCommission = pocketCommission;
            Commission = commission;
            Swap = swap;
            GrossProfit = grossProfit;
            EntryPrice = entryPrice;
            ClosedSize = closedSize;
        }

        /// <summary>
        /// Pocket values are nullable, so an absent markup or commission stays null rather than
        /// zero.
        /// </summary>
        public decimal? PocketMarkup { get; }

        public decimal? PocketCommission { get; }

        public decimal DepositToPartnerDepositRate { get; }

        public decimal? Equity { get; }

        public OrderTriggerMethod? StopLossTriggerMethod { get; }

        public decimal Commission { get; }

        public decimal FollowerCommission { get; }

        public decimal GrossProfit { get; }

        public decimal EntryPrice { get; }

        public decimal Swap { get; }

        public decimal QuoteToDepositConversionRate { get; }

        public decimal PartnerCommission { get; }

        public decimal? MinEquity { get; }

        public decimal? MaxEquity { get; }

        public DateTime PositionOpenTime { get; }

        public Size ClosedSize { get; }

        public decimal PnlConversionFee { get; }
    }
}
