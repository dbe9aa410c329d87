/*
 * Shows a view only when the bound value is null. Any non-null value collapses it, including an
 * empty string.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Views;
using Core.Binding.Converters;

public sealed class NullToVisibleNotNullToGoneConverter : ValueConverter<object, ViewStates>
{
    public static readonly NullToVisibleNotNullToGoneConverter Instance = new();

    private NullToVisibleNotNullToGoneConverter()
    {
    }

    protected override ViewStates TypedConvert(object? value, object? parameter)
    {
        bool isNotNull = value is not null;

        return isNotNull
            ? ViewStates.Gone
            : ViewStates.Visible;
    }
}
