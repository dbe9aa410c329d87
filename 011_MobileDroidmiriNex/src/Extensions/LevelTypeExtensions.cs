/*
 * Resolves the theme color for a level type against a view. Resistance maps to colorError and
 * Support maps to colorSecondary.
 */
using System;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Android.Graphics;
using Android.Views;
using Google.Android.Material.TextView;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Extensions;

public static class LevelTypeExtensions
{
    /// <summary>
    /// The color comes from the view's theme, so the same level can look different in differently
    /// themed screens.
    /// </summary>
    public static Color ToColor(this TradingCentralLevelType tradingCentralLevelType, View view)
    {
        return view.GetMaterialColor(ToColorAttribute(tradingCentralLevelType));
    }

    private static int ToColorAttribute(this TradingCentralLevelType tradingCentralLevelType)
    {
        // Any other level type throws ArgumentOutOfRangeException, so a new enum member needs a
        // case here.
        return tradingCentralLevelType switch
        {
            TradingCentralLevelType.Resistance => Resource.Attribute.colorError,
            TradingCentralLevelType.Support => Resource.Attribute.colorSecondary,
            _ => throw new ArgumentOutOfRangeException(nameof(tradingCentralLevelType), tradingCentralLevelType, null)
        };
    }
}
