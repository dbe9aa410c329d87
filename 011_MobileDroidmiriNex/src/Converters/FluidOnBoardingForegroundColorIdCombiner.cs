/*
 * Picks the text colour drawn on top of a fluid onboarding ribbon item, taking the same string and
 * enum inputs as FluidOnBoardingColorCombiner.
 */
using System;
using Android.Graphics;
using Android.Views;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.Droid.miriNex.Converters;

public sealed class FluidOnBoardingForegroundColorIdCombiner : ValueCombiner<string?, FluidOnBoardingColor?, Color>
{
    private readonly View _view;

    public FluidOnBoardingForegroundColorIdCombiner(View view) => _view = view;

    protected override Color Convert(string? customColorString, FluidOnBoardingColor? fluidOnBoardingColor)
    {
        // Any custom colour string gives white, even when an enum colour is also set. The content
        // of the string is not examined.
        if (customColorString != null)
            return Color.White;

        if (fluidOnBoardingColor != null)
        {
            var view = _view;
            // Green maps to colorOnSecondary and Red maps to colorOnTertiary, and any other value
            // throws. When both inputs are null, the method gives white.
            var colorId = fluidOnBoardingColor switch
            {
                FluidOnBoardingColor.Green => Resource.Attribute.colorOnSecondary,
                FluidOnBoardingColor.Red => Resource.Attribute.colorOnTertiary,
                _ => throw new ArgumentOutOfRangeException()
            };

            return view.GetMaterialColor(colorId);
        }

        return Color.White;
    }
}
