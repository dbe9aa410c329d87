/*
 * Colors a trend direction with one of three ids, resolved through the view held by this instance,
 * so each view needs its own converter.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex.Views.Extensions;

public sealed class TrendDirectionToColorConverter : ValueConverter<TrendDirection, Color>
{
    private readonly View _view;

    public TrendDirectionToColorConverter(View view)
    {
        _view = view;
    }

    /// <summary>
    /// Up and Down use the same ids as the positive and negative profit signs. Unlike
    /// ProfitSignToColorConverter, an unlisted direction throws here instead of falling back.
    /// </summary>
    protected override Color TypedConvert(TrendDirection value, object? parameter)
        => _view.GetMaterialColor(
            value switch
            {
                TrendDirection.Up => 2130903322,
                TrendDirection.Down => 2130903301,
                TrendDirection.NoTrend => 2130903317,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            }
        );
}
