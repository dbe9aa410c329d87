/*
 * Shows a view when true and makes it Invisible when false, so the view keeps its layout space
 * while hidden.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Views;
using Core.Binding.Converters;

public sealed class TrueToVisibleFalseToInvisibleConverter : ValueConverter<bool, ViewStates>
{
    public static readonly TrueToVisibleFalseToInvisibleConverter Instance = new();

    private TrueToVisibleFalseToInvisibleConverter()
    {
    }

    protected override ViewStates TypedConvert(bool value, object? parameter)
    {
        return value
            ? ViewStates.Visible
            : ViewStates.Invisible;
    }
}
