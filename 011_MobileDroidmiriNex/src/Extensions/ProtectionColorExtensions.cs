/*
 * Maps a trade protection kind to a theme color resolved against a view.
 */
using System;
using Mobile.ViewModels.Chart.Trades;
using Android.Graphics;
using Android.Views;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Extensions;

public static class ProtectionColorExtensions
{
    public static Color ToColor(this ProtectionColor protectionColor, View view)
    {
        // Stop loss uses colorSecondary, take profit uses colorError, trailing stop uses
        // colorControlActivated and partial-closing take profit uses colorPrimary. Any other value
        // falls back to black instead of throwing.
        return protectionColor switch
        {
            ProtectionColor.StopLoss => view.GetMaterialColor(Resource.Attribute.colorSecondary),
            ProtectionColor.TakeProfit => view.GetMaterialColor(Resource.Attribute.colorError),
            ProtectionColor.TrailingStop => view.GetMaterialColor(Resource.Attribute.colorControlActivated),
            ProtectionColor.PartialClosingTakeProfit =>
                view.GetMaterialColor(
                    Resource.Attribute.colorPrimary),
            _ => Color.Black,
        };
    }
}
