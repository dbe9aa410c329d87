/*
 * Maps a boolean to a view alpha: true gives fully opaque 1, and false gives the alpha_disabled
 * dimension resource.
 */
using Android.App;
using Android.Util;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class InvertedBoolToHalfTransparentConverter : ValueConverter<bool, float>
{
    public static readonly InvertedBoolToHalfTransparentConverter Instance = new();

    private readonly float _alpha;

    private InvertedBoolToHalfTransparentConverter()
    {
        // The resource is resolved once, when the static Instance is created. Resource references
        // are followed, and later calls reuse the stored float.
        var resolvedValue = new TypedValue();
        Application.Context.Resources?.GetValue(Resource.Dimension.alpha_disabled, resolvedValue, resolveRefs: true);
        _alpha = resolvedValue.Float;
    }

    protected override float TypedConvert(bool value, object? parameter) =>
        value ? 1f : _alpha;
}
