/*
 * Maps a trade side to an integer id. ConvertStatic also takes an enabled flag, and a false flag
 * returns one shared id whatever the side.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Core.Binding.Converters;
using Common.Domain.Traders;

public sealed class TradeSideToTextColorConverter : ValueConverter<TradeSide, int>
{
    public static readonly TradeSideToTextColorConverter Instance = new();

    private TradeSideToTextColorConverter()
    {
    }

    public static int ConvertStatic(TradeSide value, bool enabled = true)
    {
        // The enabled check comes first, so a disabled call never throws, even for an unlisted
        // side.
        if (!enabled)
        {
            return 2131755602;
        }

        return value switch
        {
            TradeSide.Buy => 2131755604,
            TradeSide.Sell => 2131755603,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }

    protected override int TypedConvert(TradeSide value, object? parameter)
    {
        // Bindings always take the enabled path.
        return ConvertStatic(value);
    }
}
