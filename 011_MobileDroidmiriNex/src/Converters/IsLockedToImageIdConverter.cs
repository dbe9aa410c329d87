/*
 * Gives the closed-lock drawable id for true and the opened-lock drawable id for false, through
 * the single static Instance.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

public sealed class IsLockedToImageIdConverter : ValueConverter<bool, int>
{
    public static readonly IsLockedToImageIdConverter Instance = new();

    private IsLockedToImageIdConverter()
    {
    }

    protected override int TypedConvert(bool value, object? parameter) => value ? Resource.Drawable.ic_social_lock_closed_sizable : Resource.Drawable.ic_social_lock_opened_sizable;
}
