using System;

namespace Common.Domain.Trading
{
    /// <summary>Defines a price for a pending order.</summary>
    public readonly struct EntryPrice
    {
        /// <param name="value">The price for a pending order. The value can be null.</param>
        public EntryPrice(Decimal? value)
        {
            Value = value;
        }

        /// <summary>The price for a pending order. The value can be null.</summary>
        public Decimal? Value { get; }
    }
}
