/*
 * Builds solid-fill paints from the shared PaintCache. Each public overload reduces its input to a
 * color, a width and a line type, and the private builder packs these into a PaintKey that the
 * cache resolves.
 */
using System.Runtime.CompilerServices;
using Android.Graphics;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Views.Canvas;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Extensions;

public static class PaintCacheFillExtensions
{
    /// <summary>
    /// The fill key always turns off anti-alias and dither, sets no cap and uses a miter join; only
    /// color, width and line type vary.
    /// </summary>
    private static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color, float stokeWidth,
        LineType type = default)
    {
        var paintKey = new PaintKey(
            color: color.AsArgb(),
            strokeWidth: stokeWidth,
            fillType: FillType.Fill,
            antiAlias: false,
            textSize: default,
            lineType: type,
            cap: null,
            dither: false,
            colorFilterSettings: default,
            lineMiter: 0f,
            lineJoin: LineJoin.Miter,
            font: false,
            italic: false);
        
        return paintCache.GetImmutablePaint(paintKey);
    }
    public static Paint GetImmutableFillPaint(this PaintCache paintCache, Color color)
    {
        // A plain color fill uses width 0 and the default line type.
        return paintCache.GetImmutableFillPaint(color, 0);
    }
    
    public static Paint GetImmutableFillPaint(this PaintCache paintCache, LineParameters lineParameters)
    {
        return paintCache.GetImmutableFillPaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType);
    }

    /// <summary>
    /// colorId is a color resource id, which is resolved to a Color before the key is built.
    /// </summary>
    public static Paint GetImmutableFillPaint(this PaintCache paintCache, int colorId)
    {
        var color = colorId.ColorFromResourceId();
        return paintCache.GetImmutableFillPaint(color, 0);
    }
}
