/*
 * Maps a status icon directly to an integer id. It covers the same seven values as
 * SymbolStateToImageIdConverter, but each icon gets a different id there.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Core.Binding.Converters;
using Common.Domain.Symbols;

public sealed class SymbolStatusIconToLargeImageIdConverter : ValueConverter<SymbolStatusIcon, int>
{
    public static readonly SymbolStatusIconToLargeImageIdConverter Instance = new();

    protected override int TypedConvert(SymbolStatusIcon value, object? parameter)
    {
        return Convert(value);
    }

    public static int Convert(SymbolStatusIcon value)
    {
        // Any value outside the seven listed, for example an integer cast to the enum, throws
        // ArgumentOutOfRangeException.
        return value switch
        {
            SymbolStatusIcon.Unknown => 2131165918,
            SymbolStatusIcon.Open => 2131165914,
            SymbolStatusIcon.MarketBreak => 2131165912,
            SymbolStatusIcon.Closed => 2131165908,
            SymbolStatusIcon.PendingOrdersAvailable => 2131165916,
            SymbolStatusIcon.ClosingOnly => 2131165906,
            SymbolStatusIcon.LongOnly => 2131165910,
            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };
    }
}
