/*
 * Draws a round close button with a diagonal cross in it and reports the square it covers. The
 * radius is read from resources once, at construction, and is used for every later draw. Draw
 * turns the given left edge into a centre, paints the circle (fill, then an optional outline) and
 * then the cross on top, and returns the bounding square.
 */
using System;
using System.Drawing;
using Android.Content.Res;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
    public class CloseButtonDrawer
    {
        private const double CrossLengthCoefficient = 0.7;

        private readonly float _radius;

        public CloseButtonDrawer(Resources resources)
        {
            // With null resources the radius is 0, so nothing visible is drawn and the returned
            // bounds are empty.
            _radius = resources?.GetDimension(2131099664) ?? 0;
        }

        public CloseButtonDrawResult Draw(Canvas canvas, float leftX, float centerY, Paint circleFillPaint,
            Paint circleOuterStrokePaint, Paint crossStrokePaint)
        {
            // The caller gives the left edge, so the centre sits one radius to the right.
            var centerX = leftX + _radius;

            DrawCircle(canvas, centerX, centerY, circleFillPaint, circleOuterStrokePaint);
            DrawCross(canvas, centerX, centerY, crossStrokePaint);

            var diameter = _radius * 2;

            // The bounds are a square whose top is one radius above centerY. For example, radius
            // 10, leftX 5 and centerY 50 give x 5, y 40, width 20 and height 20.
            return new CloseButtonDrawResult(new RectangleF(leftX, centerY - _radius, diameter, diameter));
        }

        private void DrawCircle(Canvas canvas, float centerX, float centerY, Paint fillPaint,
            Paint strokePaint)
        {
            canvas.DrawCircle(centerX, centerY, _radius, fillPaint);
            // The outline is optional and is drawn after the fill so it stays visible.
            if (strokePaint != null)
            {
                canvas.DrawCircle(centerX, centerY, _radius, strokePaint);
            }
        }

        private void DrawCross(Canvas canvas, float centerX, float centerY, Paint strokePaint)
        {
            var crossLength = CrossLengthCoefficient * _radius;
            // Each arm reaches crossLength from the centre at 45°, so each axis moves by
            // crossLength/√2. Radius 10 gives crossLength 7 and an offset of about 4.95, which
            // keeps the cross inside the circle.
            var offset = (float)Math.Sqrt(crossLength * crossLength / 2);

            var xStart = centerX - offset;
            var yStart = centerY - offset;
            var xEnd = centerX + offset;
            var yEnd = centerY + offset;

            canvas.DrawLine(xStart, yStart, xEnd, yEnd, strokePaint);
            // Swapping the y endpoints draws the other diagonal.
            canvas.DrawLine(xStart, yEnd, xEnd, yStart, strokePaint);
        }
    }

    public readonly struct CloseButtonDrawResult
    {
        public readonly RectangleF Bounds;

        public CloseButtonDrawResult(RectangleF bounds)
        {
            Bounds = bounds;
        }
    }
}
