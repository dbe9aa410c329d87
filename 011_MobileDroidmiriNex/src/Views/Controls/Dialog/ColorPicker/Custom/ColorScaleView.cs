/*
 * Draws a vertical colour strip built from a list of ColorRange stops, with a box marker drawn
 * across it at Position. Position is a fraction of the padded height, where 0 is the top and 1 is
 * the bottom. Pressing or dragging maps the touch Y to a clamped Position. Any change to Position,
 * from touch or from code, redraws the view and raises PositionChanged. When Colors is null or
 * empty, nothing is drawn at all.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("ctrader.ColorScaleView")]
    public class ColorScaleView : View
    {
        /// <summary>
        /// Box settings come from XML attributes, and each one defaults to 0 (transparent or zero
        /// size) when the attribute is absent.
        /// </summary>
        private readonly float _boxCornerRadius;
        private readonly float _boxHeight;
        private readonly Color _boxInnerColor;
        private readonly Color _boxOuterColor;
        private readonly float _boxStrokeWidth;
        private IReadOnlyList<ColorRange> _colors;
        /// <summary>
        /// Fraction along the strip. Touch input keeps it in the range 0 to 1, but values set from
        /// code are not clamped.
        /// </summary>
        private double _position;

        public ColorScaleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorScaleView);
            _boxOuterColor = styledAttributes.GetColor(Resource.Styleable.ColorScaleView_cs_box_outer_color, 0);
            _boxInnerColor = styledAttributes.GetColor(Resource.Styleable.ColorScaleView_cs_box_inner_color, 0);
            _boxHeight = styledAttributes.GetDimension(Resource.Styleable.ColorScaleView_cs_box_height, 0);
            _boxStrokeWidth = styledAttributes.GetDimension(Resource.Styleable.ColorScaleView_cs_box_stroke_width, 0);
            _boxCornerRadius = styledAttributes.GetDimension(Resource.Styleable.ColorScaleView_cs_box_corner_radius, 0);
        }

        [UsedImplicitly]
        public double Position
        {
            get => _position;
            set
            {
                // Equals treats NaN as equal to NaN, so repeated NaN assignments are also ignored.
                if (_position.Equals(value))
                {
                    return;
                }
                _position = value;
                Invalidate();
                // The event is raised for code-driven changes as well as for touch changes, so a
                // listener that writes Position back receives its own change again.
                PositionChanged.Raise(this);
            }
        }

        public IReadOnlyList<ColorRange> Colors
        {
            get => _colors;
            set
            {
                // The check compares references, so changing the contents of the same list object
                // does not trigger a redraw.
                if (_colors == value)
                {
                    return;
                }
                _colors = value;
                Invalidate();
            }
        }

        private int AreaBottom => Height - PaddingBottom;
        private int AreaRight => Width - PaddingEnd;
        private int AreaTop => PaddingTop;
        private int AreaLeft => PaddingStart;
        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        [UsedImplicitly]
        public event System.EventHandler PositionChanged;

        public override void Draw(Canvas canvas)
        {
            // Without colours, the marker box is skipped too, because drawing would need at least
            // one range.
            if (Colors == null || Colors.Count == 0)
            {
                return;
            }
            var (left, top, right, bottom) = (AreaLeft, AreaTop, AreaRight, AreaBottom);

            using var gradientPaint = CreateGradientPaint(left, top, bottom);
            canvas.DrawRect(left, top, right, bottom, gradientPaint);
            // Example: with a top of 10, an area height of 200 and Position 0.25, the marker
            // centre is at 60; a box height of 12 then spans 54 to 66.
            var position = (float)(top + AreaHeight * Position);
            var positionTop = position - _boxHeight / 2;
            var positionBottom = position + _boxHeight / 2;

            using var innerPaint = CreateInnerPaint();
            // The inner paint uses stroke style, so this draws the outline of the marker band
            // rather than filling it.
            canvas.DrawRect(left, positionTop, right, positionBottom, innerPaint);
            using var outlinePaint = CreateOutlinePaint();
            // The outer outline is expanded by one stroke width on every side, so it is drawn
            // around the inner outline.
            canvas.DrawRect(
                left - _boxStrokeWidth,
                positionTop - _boxStrokeWidth,
                right + _boxStrokeWidth,
                positionBottom + _boxStrokeWidth,
                outlinePaint
            );
        }

        private Paint CreateGradientPaint(float left, float top, float bottom)
        {
            var paint = new Paint();
            paint.SetStyle(Paint.Style.Fill);
            // N ranges produce N+1 colours: the start of each range plus the end of the last
            // range. The end colours of the other ranges are not used.
            var colors = new int[Colors.Count + 1];
            for (var i = 0; i < Colors.Count; i++)
            {
                colors[i] = Colors[i].StartArgb.ToAndroidColor().ToArgb();
            }
            colors[^1] = Colors.Last().EndArgb.ToAndroidColor().ToArgb();
            // With null positions, the colours are spaced evenly; for example, 3 ranges give stops
            // at 0, 1/3, 2/3 and 1 from top to bottom.
            var gradient = new LinearGradient(
                left,
                top,
                left,
                bottom,
                colors,
                null,
                Shader.TileMode.Clamp
            );
            paint.SetShader(gradient);

            return paint;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning true for Down keeps the following Move events coming to this view; Up,
            // Cancel and any other actions are passed to the base class.
            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Move)
            {
                var y = e.GetY();

                if (y < AreaTop)
                {
                    Position = 0;
                }
                else if (y > AreaBottom)
                {
                    Position = 1;
                }
                else
                {
                    // Example: with a top of 10 and an area height of 200, a touch at y=110 gives
                    // Position 0.5.
                    Position = (y - AreaTop) / AreaHeight;
                }

                return true;
            }

            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// A new paint is created on every draw, and Draw disposes it through its using
        /// declaration.
        /// </summary>
        private Paint CreateOutlinePaint()
        {
            var paint = new Paint
            {
                Color = _boxOuterColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true
            };
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }

        private Paint CreateInnerPaint()
        {
            var paint = new Paint
            {
                Color = _boxInnerColor,
                StrokeWidth = _boxStrokeWidth,
                AntiAlias = true,
                Dither = true
            };
            paint.SetPathEffect(new CornerPathEffect(_boxCornerRadius));
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }
    }
}
