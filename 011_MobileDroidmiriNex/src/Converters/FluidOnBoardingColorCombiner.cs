/*
 * Chooses the accent colour of a fluid onboarding ribbon item from either a themed colour choice
 * or a custom colour string. Theme colours are resolved through the held view.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.Droid.miriNex.Converters;

public sealed class FluidOnBoardingColorCombiner : ValueCombiner<string?, FluidOnBoardingColor?, Color>
{
    private readonly View _view;

    public FluidOnBoardingColorCombiner(View view) => _view = view;

    protected override Color Convert(string? customColorString, FluidOnBoardingColor? fluidOnBoardingColor)
    {
        // The enum takes priority over the string. Green resolves colorSecondary, Red resolves
        // colorTertiary, and any other value throws ArgumentOutOfRangeException.
        if (fluidOnBoardingColor != null)
        {
            return fluidOnBoardingColor switch
            {
                FluidOnBoardingColor.Green => _view.GetMaterialColor(Resource.Attribute.colorSecondary),
                FluidOnBoardingColor.Red => _view.GetMaterialColor(Resource.Attribute.colorTertiary),
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        // A custom string is used only if Color.ParseColor accepts it, for example "#00FF00". A
        // null or unparsable string falls through to Green by calling this method again.
        if (customColorString != null && TryParseStringToColor(customColorString, out var color))
            return color;

        return Convert(null, FluidOnBoardingColor.Green);
    }

    /// <summary>
    /// Turns the IllegalArgumentException that ParseColor throws for unrecognised text into a false
    /// result, with color set to Transparent.
    /// </summary>
    private static bool TryParseStringToColor(string customColor, out Color color)
    {
        try
        {
            color = Color.ParseColor(customColor);
            return true;
        }
        catch (IllegalArgumentException)
        {
            color = Color.Transparent;
        }

        return false;
    }
}
