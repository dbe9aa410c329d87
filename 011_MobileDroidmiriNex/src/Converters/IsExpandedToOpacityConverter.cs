/*
 * Expanded items get full opacity, and collapsed ones get an alpha read once from the app
 * resources.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.App;
using Android.Util;
using Core.Binding.Converters;

public sealed class IsExpandedToOpacityConverter : ValueConverter<bool, float>
{
    public static readonly IsExpandedToOpacityConverter Instance;
    private static readonly float _halfTransparentAlpha;

    static IsExpandedToOpacityConverter()
    {
        Instance = new IsExpandedToOpacityConverter();
        var typedValue = new TypedValue();
        // resolveRefs true follows resource references to the final value. If Resources is null,
        // the TypedValue stays empty and the alpha reads as 0.
        Application.Context.Resources?.GetValue(2131099706, typedValue, true);
        _halfTransparentAlpha = typedValue.Float;
    }

    private IsExpandedToOpacityConverter()
    {
    }

    protected override float TypedConvert(bool value, object? parameter)
    {
        return value
            ? 1.0f
            : _halfTransparentAlpha;
    }
}
