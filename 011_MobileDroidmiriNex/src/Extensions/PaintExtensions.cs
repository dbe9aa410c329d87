/*
 * Applies platform-neutral line settings to an Android Paint: dash pattern, cap and join.
 */
using System;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class PaintExtensions
    {
        /// <summary>
        /// A null pattern leaves the paint's current path effect in place, so a dash set earlier is
        /// not removed. Phase 0 starts the dash at the beginning of the pattern.
        /// </summary>
        public static void SetLineType(this Paint linePaint, LineType lineType)
        {
            var lineTypePattern = lineType.Pattern;
            if (lineTypePattern != null)
            {
                var intervals = new DashPathEffect(lineTypePattern, 0);

                linePaint.SetPathEffect(intervals);
            }
        }

        public static void SetCap(this Paint linePaint, Cap cap)
        {
            switch (cap)
            {
                // Butt changes nothing, so a paint whose cap was already set to round stays round.
                case Cap.Butt:
                    break;
                case Cap.Round:
                    linePaint.StrokeCap = Paint.Cap.Round;
                    break;
                default:
                    // Any cap other than Butt or Round throws.
                    throw new ArgumentOutOfRangeException(nameof(cap), cap, null);
            }
        }

        public static void SetLineJoin(this Paint linePaint, LineJoin lineJoin)
        {
            // Each join maps one-to-one to the Android join, and an unknown value throws.
            linePaint.StrokeJoin = lineJoin switch
            {
                LineJoin.Miter => Paint.Join.Miter,
                LineJoin.Bevel => Paint.Join.Bevel,
                LineJoin.Round => Paint.Join.Round,
                _ => throw new ArgumentOutOfRangeException(nameof(lineJoin), lineJoin, null)
            };
        }
    }
}
