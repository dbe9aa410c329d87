/*
 * Shows a currency icon only when CurrencyNameToImageIdConverter.Convert returns an icon for the
 * name. A result of 0 gives Gone, and any other id gives Visible.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class CurrencyNameToIconVisibilityConverter : ValueConverter<string, ViewStates>
{
    private CurrencyNameToIconVisibilityConverter()
    {
    }

    protected override ViewStates TypedConvert(string currencyName, object? parameter) => 
        CurrencyNameToImageIdConverter.Convert(currencyName) == 0 ? ViewStates.Gone : ViewStates.Visible;

    public static readonly CurrencyNameToIconVisibilityConverter Instance = new();
}
