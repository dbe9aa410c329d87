/*
 * Reduced set of close-position figures without pocket values, current equity or a stop-loss
 * method. BaseDeal reads its commissions, fee, closed size, entry price, gross profit and swap to
 * compute net profit.
 */
using System;
using Common.Domain.Sizes;

namespace Common.Domain.Deals
{
    public class LightClosePositionDetails: ILightClosePositionDetails
    {
        public LightClosePositionDetails(decimal commission, decimal swap, decimal grossProfit, Size closedSize, decimal offsettingRate,
            decimal quoteToDepositConversionRate, decimal followerCommission, decimal partnerCommission, decimal? minEquity, decimal? maxEquity, DateTime positionOpenTime, decimal pnlConversionFee)
        {
            MaxEquity = maxEquity;
            PositionOpenTime = positionOpenTime;
            MinEquity = minEquity;
            PartnerCommission = partnerCommission;
            FollowerCommission = followerCommission;
            QuoteToDepositConversionRate = quoteToDepositConversionRate;
            Commission = commission;
            Swap = swap;
            GrossProfit = grossProfit;
            // The offsetting rate is exposed as EntryPrice, which is the value BaseDeal copies
            // into the deal's entry price.
            EntryPrice = offsettingRate;
            ClosedSize = closedSize;
            PnlConversionFee = pnlConversionFee;
        }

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

        public decimal PnlConversionFee { get; }

        /// <summary>
        /// Unlike the other members, ClosedSize has a public setter. BaseDeal copies it when a deal
        /// is created, so reassigning it afterwards does not change an existing deal.
        /// </summary>
        public Size ClosedSize { get; set; }
    }
}
