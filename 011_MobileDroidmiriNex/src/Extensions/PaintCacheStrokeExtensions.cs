/*
 * Builds stroke paints from the shared PaintCache. Every overload ends in a PaintKey with
 * FillType.Stroke, no cap, a miter join and no text settings. The overloads differ only in where
 * width, line type, anti-alias and dither come from. Where no width is given, they use
 * DefaultLineWidthProvider.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions;

public static class PaintCacheStrokeExtensions
{
    /// <summary>
    /// This is the only overload that lets the caller choose dither; all the others pass false.
    /// </summary>
    public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth, LineType lineType, bool antiAlias, bool dither = false)
    {
        var paintKey = new PaintKey(color: color.AsArgb(), strokeWidth: stokeWidth, fillType: FillType.Stroke, antiAlias: antiAlias, textSize: default,
            lineType: lineType, cap: null, dither: dither, colorFilterSettings: default, lineMiter: 0f, lineJoin: LineJoin.Miter, font: false,
            italic: false);

        return paintCache.GetImmutablePaint(paintKey);
    }

    /// <summary>
    /// default(LineType) makes this call bind to the (Color, LineType) overload, so it gets the
    /// default width without anti-alias.
    /// </summary>
    public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color)
    {
        return paintCache.GetImmutableStrokePaint(color, default(LineType));
    }

    public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, LineType lineType)
    {
        var paintKey = new PaintKey(color: color.AsArgb(), strokeWidth: GetDefaultLineWidth(), fillType: FillType.Stroke, antiAlias: false,
            textSize: default, lineType: lineType, cap: null, dither: false, colorFilterSettings: default, lineMiter: 0f,
            lineJoin: LineJoin.Miter, font: false, italic:false);

        return paintCache.GetImmutablePaint(paintKey);
    }
    
    /// <summary>
    /// Despite its name, this builds a normal stroke key, with the default width and anti-alias on
    /// and the default line type.
    /// </summary>
    public static Paint GetImmutableStrokeRectanglePaint(this PaintCache paintCache, Color color)
    {
        var paintKey = new PaintKey(color: color.AsArgb(), strokeWidth: GetDefaultLineWidth(), fillType: FillType.Stroke, antiAlias: true,
            textSize: default, lineType: default, cap: null, dither: default, colorFilterSettings: default, lineMiter: 0f,
            lineJoin: LineJoin.Miter, font: false, italic: false);
        
        return paintCache.GetImmutablePaint(paintKey);
    }
    
    /// <summary>
    /// Uses a caller-given width with the default line type and no anti-alias.
    /// </summary>
    public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float stokeWidth)
    {
        return paintCache.GetImmutableStrokePaint(color,  stokeWidth, default, false, false);
    }
    
    /// <summary>
    /// Takes color, pixel width and line type from the line parameters, with anti-alias off.
    /// </summary>
    public static Paint GetImmutableStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
    {
        return paintCache.GetImmutableStrokePaint(lineParameters.Color,  lineParameters.WidthInPixels, lineParameters.LineType, false, false);
    }

    /// <summary>
    /// Same as the plain color overload except that anti-alias is on.
    /// </summary>
    public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, Color color)
    {
        return paintCache.GetImmutableStrokePaint(color, GetDefaultLineWidth(), default, true, false);
    }
    
    /// <summary>
    /// Same as the LineParameters overload except that anti-alias is on.
    /// </summary>
    public static Paint GetImmutableAntiAliasedStrokePaint(this PaintCache paintCache, LineParameters lineParameters)
    {
        return paintCache.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, true, false);
    }

    /// <summary>
    /// The width is read on every call rather than stored, so each new key uses the provider's
    /// current value.
    /// </summary>
    private static float GetDefaultLineWidth()
    {
        return DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
    }
}
