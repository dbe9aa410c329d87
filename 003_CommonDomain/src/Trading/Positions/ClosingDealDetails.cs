/*
 * Holds the details of one closing deal: the constructor copies each argument into a matching
 * property with no setter, so the values cannot be reassigned after construction.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions
{
    public class ClosingDealDetails : IClosingDealDetails
    {
        /// <summary>
        /// No argument is checked or defaulted: a null symbol or commissions is stored as given.
        /// Balance, execution price and the minimum and maximum equity stay null when the caller
        /// has no value for them.
        /// </summary>
        public ClosingDealDetails(
            long dealId,
            DateTime dealCreateTime,
            DateTime entryTime,
            decimal entryPrice,
            DateTime executionTime,
            TradeSide tradeSide,
            Commissions commissions,
            decimal netProfit,
            decimal? balance,
            Size closedVolume,
            ISymbol symbol,
            decimal? executionPrice,
            decimal? minEquity,
            decimal? maxEquity)
        {
            DealId = dealId;
            DealCreateTime = dealCreateTime;
            EntryTime = entryTime;
            EntryPrice = entryPrice;
            ExecutionTime = executionTime;
            TradeSide = tradeSide;
            Commissions = commissions;
            NetProfit = netProfit;
            Balance = balance;
            ClosedVolume = closedVolume;
            Symbol = symbol;
            ExecutionPrice = executionPrice;
            MinEquity = minEquity;
            MaxEquity = maxEquity;
        }

        public long DealId { get; }
        public DateTime DealCreateTime { get; }
        public DateTime EntryTime { get; }
        public decimal EntryPrice { get; }
        public DateTime ExecutionTime { get; }
        public TradeSide TradeSide { get; }
        public Commissions Commissions { get; }
        public decimal NetProfit { get; }
        /// <summary>
        /// Null here means no balance was supplied, so readers must check for a value before using
        /// it.
        /// </summary>
        public decimal? Balance { get; }
        public Size ClosedVolume { get; }
        public ISymbol Symbol { get; }
        public decimal? ExecutionPrice { get; }
        public decimal? MinEquity { get; }
        public decimal? MaxEquity { get; }
    }
}
