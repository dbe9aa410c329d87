/*
 * Colours a signed decimal with Material theme colours resolved through the held view. The
 * converter parameter can optionally override the alpha.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters;

public sealed class DecimalToColorConverter : ValueConverter<decimal?, Color>
{
    private readonly View _view;

    public DecimalToColorConverter(View view) => _view = view;

    protected override Color TypedConvert(decimal? value, object? parameter)
    {
        // Positive gives colorSecondary and negative gives colorTertiary. Zero or null gives
        // colorOnSurface, because lifted comparisons with null are false.
        if (value > decimal.Zero)
            return GetColor(Resource.Attribute.colorSecondary, parameter);
        if (value < decimal.Zero)
            return GetColor(Resource.Attribute.colorTertiary, parameter);
        return GetColor(Resource.Attribute.colorOnSurface, parameter);
    }

    private Color GetColor(int colorAttribute, object? parameter)
    {
        var color = _view.GetMaterialColor(colorAttribute);
        // An int parameter replaces the alpha channel, so 128 gives about half opacity. The
        // checked cast throws OverflowException for values outside 0 to 255.
        if (parameter is int alphaValue)
            color.A = checked((byte)alphaValue);
        return color;
    }
}
