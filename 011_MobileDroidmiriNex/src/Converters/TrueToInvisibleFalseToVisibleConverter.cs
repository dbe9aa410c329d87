/*
 * Makes a view Invisible when true and Visible when false. Unlike Gone, Invisible keeps the view's
 * layout space.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Views;
using Core.Binding.Converters;

public sealed class TrueToInvisibleFalseToVisibleConverter : ValueConverter<bool, ViewStates>
{
    public static readonly TrueToInvisibleFalseToVisibleConverter Instance = new();

    private TrueToInvisibleFalseToVisibleConverter()
    {
    }

    protected override ViewStates TypedConvert(bool value, object? parameter)
    {
        return value
            ? ViewStates.Invisible
            : ViewStates.Visible;
    }
}
