/*
 * Keeps a symbol's buy and sell sentiment percentages and whether they are current. It starts
 * obsolete and without data. Update stores fresh numbers and MarkAsObsolete flags them stale; both
 * raise Updated.
 */
using Core.Framework.Extension.Extensions;
using System;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;


namespace Common.Domain.CId.Sentiments
{
    [PublicAPI]
    public class SymbolSentiment : ISymbolSentiment
    {
        public event Action Updated;

        public bool HasData { get; private set; }

        public decimal SellPercentage { get; private set; }

        public decimal BuyPercentage { get; private set; }

        public bool IsObsolete { get; private set; } = true;

        public void MarkAsObsolete()
        {
            // Leaves the last percentages and HasData in place, so the stale numbers stay
            // readable.
            IsObsolete = true;
            Updated.Raise();
        }

        public void Update(decimal buyPercentage, decimal sellPercentage)
        {
            BuyPercentage = buyPercentage;
            SellPercentage = sellPercentage;

            HasData = true;
            IsObsolete = false;

            Updated.Raise();
        }
    }
}
