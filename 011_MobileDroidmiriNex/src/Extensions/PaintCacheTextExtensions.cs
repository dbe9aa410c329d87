/*
 * Looks up text paints in the shared PaintCache, with a key from PaintFactory.CreateForText built
 * with or without an explicit text size.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axes;

namespace Mobile.Droid.miriNex.Extensions;

public static class PaintCacheTextExtensions
{
    public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color)
    {
        var paintKey = PaintFactory.CreateForText(color);

        return paintCache.GetImmutablePaint(paintKey);
    }
    
    /// <summary>
    /// The explicit size is passed to the factory; the other overload leaves the size to the
    /// factory's choice.
    /// </summary>
    public static Paint GetImmutableTextPaint(this PaintCache paintCache, Color color, float textSize)
    {
        var paintKey = PaintFactory.CreateForText(color, textSize);

        return paintCache.GetImmutablePaint(paintKey);
    }
}
