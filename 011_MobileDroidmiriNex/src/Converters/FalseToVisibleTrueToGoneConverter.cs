/*
 * Inverts a boolean into visibility: true hides the view as Gone and false makes it Visible,
 * through the single static Instance.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class FalseToVisibleTrueToGoneConverter : ValueConverter<bool, ViewStates>
{
    public static readonly FalseToVisibleTrueToGoneConverter Instance = new();

    private FalseToVisibleTrueToGoneConverter()
    {
    }

    protected override ViewStates TypedConvert(bool value, object? parameter) => 
        value ? ViewStates.Gone : ViewStates.Visible;
}
