/*
 * Picks one of two integer ids depending on whether an item is expanded. The implicit constructor
 * here stays public.
 */
namespace Mobile.Droid.miriNex.Converters;

using Core.Binding.Converters;

public sealed class IsExpandedToImageIdConverter : ValueConverter<bool, int>
{
    public static readonly IsExpandedToImageIdConverter Instance = new();

    protected override int TypedConvert(bool value, object? parameter)
    {
        return value
            ? 2131165883
            : 2131165885;
    }
}
