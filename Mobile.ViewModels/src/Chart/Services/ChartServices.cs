using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>The colors of rising and falling values that do not change with the theme.</summary>
    public interface IThemeIndependentColorsProvider
    {
        Argb NegativeAccent { get; }

        Argb PositiveAccent { get; }
    }

    /// <summary>The narrowest a bar may be zoomed to.</summary>
    public interface IMinBarWidthProvider
    {
        int MinBarWidthInPixels { get; }
    }
}
