/*
 * Picks an integer id from an optional trend direction and an enabled flag. It has no binding
 * wrapper.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Common.Domain.Symbols.Trend;

public static class TrendDirectionToThemeConverter
{
    public static int Convert(TrendDirection? value, bool enabled)
    {
        if (!enabled)
        {
            return 2131755602;
        }

        // Null and NoTrend share the Up id. The ids match TradeSideToTextColorConverter's
        // disabled, Buy and Sell ids.
        return value switch
        {
            TrendDirection.Up => 2131755604,
            TrendDirection.Down => 2131755603,
            null or TrendDirection.NoTrend => 2131755604,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
