/*
 * Builds Android Paint objects from PaintKey values and keeps one Paint per distinct key, so
 * repeated drawing with the same settings reuses one object instead of allocating. A single
 * process-wide instance owns the dictionary. GetImmutablePaint looks the key up and, on a miss,
 * has CreatePaint copy every setting from the key onto a new Paint before storing it. Nothing ever
 * removes an entry, so the dictionary grows by one Paint for each new key seen.
 */
using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Services.Cache
{
    /// <summary>
    /// One shared Paint per PaintKey, built on first use. The paints are shared, so callers must not change them.
    /// Used from the UI thread only.
    /// </summary>
    public sealed class PaintCache
    {
        public static PaintCache Instance { get; } = new();

        /// <summary>
        /// Keys are matched by PaintKey equality, so two keys that compare equal get the very same
        /// Paint; every field CreatePaint reads has to take part in that equality, or differently
        /// styled lines would share a paint.
        /// </summary>
        private readonly Dictionary<PaintKey, Paint> _paints = new();

        /// <summary>
        /// Private, so Instance is the only cache and all callers share its paints.
        /// </summary>
        private PaintCache()
        {
        }

        public Paint GetImmutablePaint(in PaintKey paintKey)
        {
            // Lookup and Add are two separate steps, which is why the single-thread rule matters:
            // the Add runs only right after a miss for the same key.
            if (!_paints.TryGetValue(paintKey, out var paint))
            {
                paint = CreatePaint(paintKey);
                _paints.Add(paintKey, paint);
            }

            return paint;
        }

        private static Paint CreatePaint(in PaintKey key)
        {
            var paint = new Paint
            {
                Color = key.Color.ToAndroidColor(),
                StrokeWidth = key.StrokeWidth,
                AntiAlias = key.AntiAlias,
                Dither = key.Dither,
                StrokeMiter = key.LineMiter,
            };
            // Only Stroke and FillAndStroke are mapped explicitly; Fill and any other FillType
            // value end up as Paint.Style.Fill.
            paint.SetStyle(key.FillType switch
            {
                FillType.Stroke => Paint.Style.Stroke,
                FillType.FillAndStroke => Paint.Style.FillAndStroke,
                _ => Paint.Style.Fill
            });
            // A zero or negative TextSize leaves the Paint's default text size untouched.
            if (key.TextSize > 0)
            {
                paint.TextSize = key.TextSize;
            }
            paint.SetLineType(key.LineType);
            // Cap is nullable; when it is null the Paint keeps its default cap.
            if (key.Cap is Cap cap)
            {
                paint.SetCap(cap);
            }
            paint.SetLineJoin(key.LineJoin);
            // A PorterDuff colour filter is attached only for non-empty filter settings, so most
            // paints carry no filter.
            if (!key.ColorFilterSettings.IsEmpty)
            {
                paint.SetColorFilter(new PorterDuffColorFilter(key.ColorFilterSettings.Color.ToAndroidColor(), ToAndroidMode(key.ColorFilterSettings.Mode)));
            }
            // Either flag asks for a typeface derived from the default one; Italic picks the
            // italic style, and Font alone gives the normal style.
            if (key.Font || key.Italic)
            {
                paint.SetTypeface(Typeface.Create(Typeface.Default, key.Italic ? TypefaceStyle.Italic : TypefaceStyle.Normal));
            }

            return paint;
        }

        /// <summary>
        /// Only the listed modes map one to one; any other PorterDuffMode value becomes
        /// PorterDuff.Mode.Darken.
        /// </summary>
        private static PorterDuff.Mode ToAndroidMode(PorterDuffMode mode) => mode switch
        {
            PorterDuffMode.Clear => PorterDuff.Mode.Clear,
            PorterDuffMode.Src => PorterDuff.Mode.Src,
            PorterDuffMode.Dst => PorterDuff.Mode.Dst,
            PorterDuffMode.SrcOver => PorterDuff.Mode.SrcOver,
            PorterDuffMode.DstOver => PorterDuff.Mode.DstOver,
            PorterDuffMode.SrcIn => PorterDuff.Mode.SrcIn,
            PorterDuffMode.DstIn => PorterDuff.Mode.DstIn,
            PorterDuffMode.SrcAtop => PorterDuff.Mode.SrcAtop,
            PorterDuffMode.Multiply => PorterDuff.Mode.Multiply,
            _ => PorterDuff.Mode.Darken
        };
    }
}
