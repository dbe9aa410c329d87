/*
 * Immutable snapshot of one position: its id, side, volume, entry price, open and last-update
 * times, swap, three commission amounts and its symbol. The constructor sets each value once, and
 * get-only properties expose them. The nullable money fields let an amount be absent rather than
 * zero. The debugger display shows the open time, id and symbol.
 */
using System;
using System.Diagnostics;
using Common.Domain.Sizes;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Copy
{
    [DebuggerDisplay("time: {OpenDateTime} id: {PositionId} symbol: {SymbolInfo}")]
    public sealed class CIdPosition : ICIdPosition
    {
        public CIdPosition(long positionId,
            TradeSide tradeSide,
            decimal? profit,
            decimal entryPrice,
            DateTime openDateTime,
            decimal volume,
            ICIdSymbolInfo symbolInfo,
            int moneyDigits,
            DateTime lastUpdatedDateTime,
            decimal? swap,
            decimal? commission,
            decimal? mirroringCommission,
            decimal? introducingBrokerCommission)
        {
            PositionId = positionId;
            TradeSide = tradeSide;
            // The constructor's profit argument is exposed as GrossProfit; swap and the three
            // commissions are kept apart and are not subtracted from it.
            GrossProfit = profit;
            EntryPrice = entryPrice;
            OpenDateTime = openDateTime;
            Volume = volume;
            SymbolInfo = symbolInfo;
            // Stored as given; no amount in this class is rounded with it.
            MoneyDigits = moneyDigits;
            LastUpdatedDateTime = lastUpdatedDateTime;
            Swap = swap;
            Commission = commission;
            MirroringCommission = mirroringCommission;
            IntroducingBrokerCommission = introducingBrokerCommission;
        }

        public long PositionId { get; }

        public TradeSide TradeSide { get; }

        public decimal? GrossProfit { get; }

        public decimal EntryPrice { get; }

        public DateTime OpenDateTime { get; }

        public DateTime LastUpdatedDateTime { get; }

        public decimal? Swap { get; }

        public decimal? Commission { get; }

        public decimal? MirroringCommission { get; }

        public decimal? IntroducingBrokerCommission { get; }

        public decimal Volume { get; }

        public int MoneyDigits { get; }

        public ICIdSymbolInfo SymbolInfo { get; }
    }
}
