/*
 * Draws a circular thumb at CirclePosition, a point given as X and Y fractions of the padded area,
 * and fills it with CurrentArgb. A touch sets CirclePosition, clamped to the range 0 to 1, and
 * raises CirclePositionChanged. The _needsColorRefresh flag lets a touch move skip its own redraw
 * until CurrentArgb is set, so the thumb can move and be recoloured in a single invalidation.
 * Paints come from the shared PaintCache and are not disposed here.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Views.Canvas;
using Point = Core.Framework.Extension.Chart.Point;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("ctrader.ColorSelectorView")]
    public sealed class ColorSelectorView : View
    {
        private readonly Color _circleInnerColor;
        private readonly Color _circleOuterColor;
        private readonly float _circleRadius;
        private readonly float _circleStrokeWidth;

        private Point _circlePosition;
        private Argb _currentArgb;
        /// <summary>
        /// This flag is set by a touch move just before the position changes. While it is set, the
        /// CirclePosition setter does not redraw; the next assignment to CurrentArgb clears it and
        /// redraws.
        /// </summary>
        private bool _needsColorRefresh;

        public ColorSelectorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorSelectorView);
            _circleOuterColor = styledAttributes.GetColor(Resource.Styleable.ColorSelectorView_gs_circle_outer_color, 0);
            _circleInnerColor = styledAttributes.GetColor(Resource.Styleable.ColorSelectorView_gs_circle_inner_color, 0);
            _circleRadius = styledAttributes.GetDimension(Resource.Styleable.ColorSelectorView_gs_circle_radius, 0);
            _circleStrokeWidth = styledAttributes.GetDimension(Resource.Styleable.ColorSelectorView_gs_circle_stroke_width, 0);
        }

        public Argb CurrentArgb
        {
            get => _currentArgb;
            [UsedImplicitly]
            set
            {
                if (_currentArgb == value)
                {
                    // When a touch move is waiting for its colour, even an unchanged colour clears
                    // the flag and redraws, so the moved thumb is still shown. If CurrentArgb is
                    // never set, the flag stays on and position changes do not redraw.
                    if (_needsColorRefresh)
                    {
                        _needsColorRefresh = false;
                        Invalidate();
                    }
                    return;
                }

                _currentArgb = value;
                _needsColorRefresh = false;
                Invalidate();
            }
        }

        public Point CirclePosition
        {
            get => _circlePosition;
            set
            {
                if (_circlePosition.Equals(value))
                {
                    return;
                }
                _circlePosition = value;
                // A position set from code, with the flag clear, redraws at once. A touch-driven
                // change waits for CurrentArgb, which a CirclePositionChanged handler may set.
                if (!_needsColorRefresh)
                {
                    Invalidate();
                }
                CirclePositionChanged.Raise(this);
            }
        }

        private int AreaBottom => Height - PaddingBottom;
        private int AreaRight => Width - PaddingEnd;
        private int AreaTop => PaddingTop;
        private int AreaLeft => PaddingStart;
        private int AreaWidth => Width - PaddingStart - PaddingEnd;
        private int AreaHeight => Height - PaddingTop - PaddingBottom;

        [UsedImplicitly]
        public event System.EventHandler CirclePositionChanged;

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            var (left, top) = (AreaLeft, AreaTop);
            // Example: with a left padding of 8, an area width of 300 and X 0.5, the thumb centre
            // X is 158.
            var (circleX, circleY) = ((float)(left + AreaWidth * CirclePosition.X), (float)(top + AreaHeight * CirclePosition.Y));
            var fillCirclePaint = CreateFillCirclePaint();
            // Example with radius 20 and stroke 2: the fill circle has radius 17, the inner ring
            // 18 and the outer ring 20. If the key's width is used as the stroke width,
            // FillAndStroke extends the fill by 1 px, to 18.
            canvas.DrawCircle(circleX, circleY, _circleRadius - _circleStrokeWidth * 1.5f, fillCirclePaint);
            var innerCirclePaint = CreateInnerCirclePaint();
            canvas.DrawCircle(circleX, circleY, _circleRadius - _circleStrokeWidth * 1f, innerCirclePaint);
            var outlineCirclePaint = CreateOutlineCirclePaint();
            canvas.DrawCircle(circleX, circleY, _circleRadius, outlineCirclePaint);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Move)
            {
                var (x, y) = (e.GetX(), e.GetY());

                double xScale;
                if (x < AreaLeft)
                {
                    xScale = 0;
                }
                else if (x > AreaRight)
                {
                    xScale = 1;
                }
                else
                {
                    xScale = (x - AreaLeft) / AreaWidth;
                }

                double yScale;
                if (y < AreaTop)
                {
                    yScale = 0;
                }
                else if (y > AreaBottom)
                {
                    yScale = 1;
                }
                else
                {
                    yScale = (y - AreaTop) / AreaHeight;
                }

                var newCirclePosition = new Point(xScale, yScale);

                // The flag is set only for a real change and before the setter runs, because the
                // setter reads it to decide whether to redraw.
                if (!CirclePosition.Equals(newCirclePosition))
                {
                    _needsColorRefresh = true;
                    CirclePosition = newCirclePosition;
                }

                // Returning true for Down keeps the drag's Move events coming to this view.
                return true;
            }

            return base.OnTouchEvent(e);
        }

        private Paint CreateOutlineCirclePaint()
        {
            // The outline and inner paints depend only on readonly attributes, so they resolve to
            // the same cached paints on every draw.
            var key = new PaintKey(_circleOuterColor.AsArgb(), _circleStrokeWidth);
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateInnerCirclePaint()
        {
            var key = new PaintKey(_circleInnerColor.AsArgb(), _circleStrokeWidth);
            return PaintCache.Instance.GetImmutablePaint(key);
        }

        private Paint CreateFillCirclePaint()
        {
            // The fill key changes with CurrentArgb, so each colour gets its own cached immutable
            // paint.
            var key = new PaintKey(CurrentArgb, _circleStrokeWidth, FillType.FillAndStroke);
            return PaintCache.Instance.GetImmutablePaint(key);
        }
    }
}
