/*
 * Chooses the background drawable for a return percentage. Zero or more gives the Sharpe-ratio
 * background, while negative or null gives the loss background, since a lifted comparison with
 * null is false.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class RoiValueInPercentToBackgroundDrawableConverter : ValueConverter<decimal?, int>
{
    public static readonly RoiValueInPercentToBackgroundDrawableConverter Instance = new();

    private RoiValueInPercentToBackgroundDrawableConverter()
    {
    }

    protected override int TypedConvert(decimal? value, object? _) =>
        value >= decimal.Zero ? Resource.Drawable.bg_sharpe_ratio_fund_and_indicator : Resource.Drawable.bg_loss_fund_and_indicator;
}
