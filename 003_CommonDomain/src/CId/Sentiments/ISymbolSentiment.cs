/*
 * Holds one symbol's buy and sell percentages, flags for data presence and staleness, and a change
 * event.
 */
using System;

namespace Common.Domain.CId.Sentiments
{
    public interface ISymbolSentiment
    {
        bool HasData { get; }
        decimal SellPercentage { get; }
        decimal BuyPercentage { get; }
        bool IsObsolete { get; }

        event Action Updated;
    }
}
