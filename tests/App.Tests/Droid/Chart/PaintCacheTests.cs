/*
 * Checks that the shared paint cache returns one Paint per key value and configures it from the
 * key. Two keys built separately with the same settings must give the same instance, so keys
 * compare by value, including dash, cap and color filter. The cache is a single shared instance,
 * so entries outlive this test.
 */
using Android.Graphics;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Views.Canvas;
using Xunit;

namespace App.Tests.Droid.Chart
{
    public class PaintCacheTests
    {
        [Fact]
        public void Equal_keys_share_one_paint_built_from_the_key()
        {
            var red = Argb.From(255, 200, 0, 0);
            var key = new PaintKey(red, 2f, FillType.Stroke, antiAlias: true, lineType: LineType.Dash(6f), cap: Cap.Round,
                colorFilterSettings: new ColorFilterSettings(red, PorterDuffMode.SrcIn));

            var paint = PaintCache.Instance.GetImmutablePaint(key);

            Assert.Same(paint, PaintCache.Instance.GetImmutablePaint(new PaintKey(red, 2f, FillType.Stroke, antiAlias: true, lineType: LineType.Dash(6f),
                cap: Cap.Round, colorFilterSettings: new ColorFilterSettings(red, PorterDuffMode.SrcIn))));
            // A key without dash, cap and filter is a different key and gets a different paint.
            Assert.NotSame(paint, PaintCache.Instance.GetImmutablePaint(new PaintKey(red, 2f, FillType.Stroke, antiAlias: true)));
            // ARGB 255, 200, 0, 0 packs to 0xFFC80000, read here as a signed int.
            Assert.Equal((unchecked((int)0xFFC80000), 2f, true), (paint.Color.ToArgb(), paint.StrokeWidth, paint.AntiAlias));
            Assert.Same(Paint.Style.Stroke, paint.GetStyle());
            Assert.Same(Paint.Cap.Round, paint.StrokeCap);
            // A dash of 6 becomes equal on and off intervals.
            Assert.Equal(new[] { 6f, 6f }, Assert.IsType<DashPathEffect>(paint.PathEffect).Intervals);
            Assert.Same(PorterDuff.Mode.SrcIn, Assert.IsType<PorterDuffColorFilter>(paint.ColorFilter).Mode);
        }
    }
}
