/*
 * Hides a view as Gone when the bound value is null or a decimal equal to zero, and shows it
 * otherwise. A non-null value must be a boxed decimal for the unboxing cast to succeed.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class NullOrZeroToGoneNotNullToVisibleConverter : ValueConverter<object, ViewStates>
{
    public static readonly NullOrZeroToGoneNotNullToVisibleConverter Instance = new();

    private NullOrZeroToGoneNotNullToVisibleConverter()
    {
    }

    protected override ViewStates TypedConvert(object value, object? parameter) => value == null || (decimal)value == 0 ? ViewStates.Gone : ViewStates.Visible;
}
