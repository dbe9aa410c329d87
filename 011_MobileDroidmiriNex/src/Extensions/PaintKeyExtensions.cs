/*
 * Measures text with paints from the shared paint cache and stores each result in a dictionary the
 * caller passes in, keyed by the text and the paint key together. StringPaintKeyKey is that key:
 * ordinal text plus paint key, with its hash built from the same two fields.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions;

public static class PaintKeyExtensions
{
    public static Paint GetImmutablePaint(this PaintKey paintKey)
    {
        return PaintCache.Instance.GetImmutablePaint(paintKey);
    }

    private static Rect GetTextBounds(this Paint paint, string text)
    {
        var rect = new Rect();
        // A null text is passed on with a length of zero rather than read for its length.
        paint.GetTextBounds(text, 0, text?.Length ?? 0, rect);

        return rect;
    }

    public static Rect GetTextBounds(this PaintKey paintKey, string text, Dictionary<StringPaintKeyKey, Rect> cache)
    {
        var key = new StringPaintKeyKey(text, paintKey);
        // On a hit the stored Rect object itself is returned, so callers must not change it.
        if (cache.ContainsKey(key))
        {
            return cache[key];
        }

        var rect = new Rect();

        paintKey.GetImmutablePaint().GetTextBounds(text, 0, text.Length, rect);

        cache.Add(key, rect);

        return rect;
    }

    public static Rect GetMaxTextBounds(this PaintKey paintKey, string text, Dictionary<StringPaintKeyKey, Rect> cache)
    {
        var key = new StringPaintKeyKey(text, paintKey);
        if (cache.ContainsKey(key))
        {
            return cache[key];
        }

        var textForBounds = new System.Text.StringBuilder();
        // Each digit becomes '9' before measuring, while the cache key keeps the original text;
        // for example "12.5" is measured as "99.9".
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsDigit(text[i]))
            {
                textForBounds.Append('9');
            }
            else
            {
                textForBounds.Append(text[i]);
            }
        }

        var paint = paintKey.GetImmutablePaint();
        var bounds = paint.GetTextBounds(textForBounds.ToString());
        cache.Add(key, bounds);

        return bounds;
    }
}

public readonly partial struct StringPaintKeyKey : IEquatable<StringPaintKeyKey>
{
    private readonly PaintKey _paintKey;
    private readonly string _value;

    public StringPaintKeyKey(string value, PaintKey paintKey)
    {
        _paintKey = paintKey;
        _value = value;
    }

    public override bool Equals(object? obj)
    {
        if (obj is StringPaintKeyKey key)
        {
            return Equals(key);
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Combines the same two fields that Equals compares, so equal keys always hash alike.
        return HashCode.Combine(_paintKey, _value);
    }
}
