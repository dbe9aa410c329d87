/*
 * Maps a volatility level to a status chart icon id. Null and 0 share the plain chart icon, 1 to 3
 * pick the low, moderate and high increase icons, and any other number throws. The static Convert
 * serves callers outside bindings.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class VolatilityToImageIdConverter : ValueConverter<int?, int?>
    {
        public static readonly VolatilityToImageIdConverter Instance = new VolatilityToImageIdConverter();

        VolatilityToImageIdConverter()
        {
        }

        protected override int? TypedConvert(int? volatility, object parameter)
        {
            return Convert(volatility);
        }

        public static int? Convert(int? volatility)
        {
            // Null is treated like level 0, so a symbol without a volatility value still gets the
            // plain icon.
            if (!volatility.HasValue)
            {
                return Resource.Drawable.ic_status_chart;
            }

            switch (volatility.Value)
            {
                case 0:
                    return Resource.Drawable.ic_status_chart;
                case 1:
                    return Resource.Drawable.ic_status_chart_increase_low;
                case 2:
                    return Resource.Drawable.ic_status_chart_increase_moderate;
                case 3:
                    return Resource.Drawable.ic_status_chart_increase_high;
            }

            // For example, volatility 4 or -1 throws with the message "Cannot find icon for
            // volatility 4" (or -1).
            throw new ArgumentOutOfRangeException(string.Format("Cannot find icon for volatility {0}", volatility));
        }
    }
}
