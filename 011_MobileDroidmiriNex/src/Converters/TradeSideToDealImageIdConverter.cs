/*
 * Maps Buy and Sell to their deal icon drawable ids; any other value throws. The constructor is
 * public, so callers can create instances besides the shared Instance.
 */
using System;
using Core.Binding.Converters;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// The binding parameter is ignored, and the result is a drawable resource id that the target
    /// must load.
    /// </summary>
    public sealed class TradeSideToDealImageIdConverter : ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToDealImageIdConverter Instance = new TradeSideToDealImageIdConverter();

        protected override int TypedConvert(TradeSide value, object parameter)
        {
            switch (value)
            {
                case TradeSide.Buy:
                    return Resource.Drawable.ic_dealbuy24_px;
                case TradeSide.Sell:
                    return Resource.Drawable.ic_dealsell24_px;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public TradeSideToDealImageIdConverter()
        {
        }
    }
}
