/*
 * Immutable value pairing a trade size with the margin it would need on the buy side and on the
 * sell side.
 */
using Common.Domain.Sizes;

namespace Common.Domain.Trade
{
    public struct ExpectedMargin
    {
        public ExpectedMargin(Size size, decimal buyMargin, decimal sellMargin)
        {
            Size = size;
            BuyMargin = buyMargin;
            SellMargin = sellMargin;
        }

        public Size Size { get; }

        public decimal BuyMargin { get; }
        public decimal SellMargin { get; }
    }
}
