/*
 * Picks the icon of the chart's scroll-to-default-position button from its action kind, through
 * the static Instance.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ScrollToDefaultPositionKindToResourceIdConverter : ValueConverter<ScrollToDefaultPositionKind,int>
{
    private ScrollToDefaultPositionKindToResourceIdConverter()
    {
    }

    /// <summary>
    /// Only ScrollToCurrentPosition gets the follow-start icon. NoAction and every other value
    /// share the follow-end icon through the discard, so no value throws.
    /// </summary>
    protected override int TypedConvert(ScrollToDefaultPositionKind value, object? _ ) => value switch
    {
        ScrollToDefaultPositionKind.ScrollToCurrentPosition  => Resource.Drawable.ic_chart_action_follow_start_white_24,
        ScrollToDefaultPositionKind.NoAction or _            => Resource.Drawable.ic_chart_action_follow_end_white_24,
    };
    
    public static readonly ScrollToDefaultPositionKindToResourceIdConverter Instance = new();
}
