/*
 * Maps Buy and Sell to market order icon ids. These match the market fallback of
 * TradeSideAndOrderTypeToImageIdConverter, so both show the same icon for a market order.
 */
using System;
using Core.Binding.Converters;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToImageIdConverter : ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToImageIdConverter Instance = new TradeSideToImageIdConverter();

        protected override int TypedConvert(TradeSide value, object parameter)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.ic_order_buytomarket;
                case TradeSide.Sell:
                    return Resource.Drawable.ic_order_selltomarket_mirrored;
                default:
                    // Any other side throws. The constructor is public, so instances may exist
                    // besides Instance.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public TradeSideToImageIdConverter()
        {
        }
    }
}
