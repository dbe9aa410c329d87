/*
 * Supplies fixed chart values that do not follow the theme. NegativeAccent and PositiveAccent are
 * read once from the Material red A400 and blue 700 color resources and converted to Argb. A
 * separate provider returns a constant minimum bar width.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Services
{
    [SuppressMessage("ReSharper", "PossiblyMistakenUseOfParamsMethod")]
    public class ThemeIndependentColorsProvider : IThemeIndependentColorsProvider
    {
        /// <summary>
        /// The resources are resolved only here, so later resource changes are not reflected in
        /// these properties.
        /// </summary>
        public ThemeIndependentColorsProvider()
        {
            NegativeAccent = Resource.Color.Material_RedA400.ColorFromResourceId().AsArgb();
            PositiveAccent = Resource.Color.Material_Blue700.ColorFromResourceId().AsArgb();
        }

        public Argb NegativeAccent { get; }

        public Argb PositiveAccent { get; }
    }

    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    public class MinBarWidthProvider : IMinBarWidthProvider
    {
        /// <summary>
        /// Returns the same fixed pixel count for every instance, without any density scaling in
        /// this code.
        /// </summary>
        public int MinBarWidthInPixels { get; } = 11;
    }
}
