/*
 * Draws a vertical marker line at one chosen moment on a chart whose horizontal position comes
 * from the chart context's date-time transformation, optionally with a rounded date-time label at
 * the bottom. Property setters and the transformation-changed listener only store state and call
 * Invalidate; all position math happens in OnDraw. The chart context setter moves the listener
 * registration from the old context to the new one. Label dimensions are read from resources in
 * OnAttachedToWindow, so they stay zero until the view is attached, and OnDraw uses them.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart;
using Core.Framework.Extension.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    /// <summary>
    /// Registers the view under this Java name so layouts can inflate it; the name is split across
    /// literals but joins to "mirinex.DateTimeLineView".
    /// </summary>
    [Register(
        "mirinex" +
        ".DateTimeLineView")]
    public class DateTimeLineView : ViewWithLogs, IDateTimeTransformationChangedListener
    {
        /// <summary>
        /// Text measurements reused across draws, passed into the text paint key's GetTextBounds so
        /// the same string and paint are not measured on every frame.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache =
            new Dictionary<StringPaintKeyKey, Rect>();

        private IChartContext _chartContext;
        private float _cornerRadius;
        private DateTime? _dateTime;
        private Color _labelBackgroundColor;
        private float _labelTopOffset;
        private float _labelVerticalPadding;
        private LineParameters _lineParameters;
        private bool _showLabel;
        private float _xAxisHeight;
        private float _xAxisLabelHorizontalPadding;
        private float _yAxisWidth;

        public DateTimeLineView(
            Context context,
            IAttributeSet attrs) : base(context, attrs)
        {
            // Reads the styleable attributes for this view; index 0 supplies the line color, with
            // 0 as the fallback when the attribute is absent.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(
                attrs,
                Resource
                    .Styleable
                    .DateTimeLineView))
            {
                _lineParameters = new LineParameters(
                    typedArray.GetColor(0, 0),
                    DefaultLineWidthProvider.GetDefaultLineWidthInPixels(),
                    0f);
            }
        }

        public DateTime? DateTime
        {
            get => _dateTime;
            set
            {
                _dateTime = value;
                Invalidate();
            }
        }

        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                _showLabel = value;
                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            set
            {
                // Skipping equal values avoids a redraw when a binding pushes the same line
                // settings again.
                if (_lineParameters.Equals(value))
                {
                    return;
                }

                _lineParameters = value;
                Invalidate();
            }
        }

        [SetToNullAfterBinding]
        public IChartContext ChartContext
        {
            get => _chartContext;
            set
            {
                // Unsubscribes from the previous context before replacing it, so an old context no
                // longer triggers redraws of this view.
                _chartContext
                    ?.DateTimeTransformationChangedEvent
                    .RemoveListener(this);
                _chartContext = value;
                _chartContext?.DateTimeTransformationChangedEvent
                    .AddListener(
                        this,
                        true);
                Invalidate();
            }
        }

        public Color LabelBackgroundColor
        {
            get => _labelBackgroundColor;
            set
            {
                _labelBackgroundColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called by the chart context when the date-to-pixel mapping changes, such as on scroll or
        /// zoom; the new position is computed in the next OnDraw.
        /// </summary>
        public void OnDateTimeTransformationChanged()
        {
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Each dimension here feeds GetRoundingRectangle and the text placement in OnDraw; if
            // Resources is null they all stay 0.
            if (Resources != null)
            {
                _labelVerticalPadding = Resources.GetDimension(Resource
                    .Dimension
                    .x_axis_label_vertical_padding);
                _cornerRadius = Resources.GetDimension(Resource
                    .Dimension
                    .corner_radius_small);
                _xAxisHeight = Resources.GetDimension(Resource
                    .Dimension
                    .x_axis_height_for_label);
                _labelTopOffset = Resources.GetDimension(Resource
                    .Dimension
                    .x_axis_label_top_offset);
                _xAxisLabelHorizontalPadding = Resources.GetDimension(Resource
                    .Dimension
                    .x_axis_label_horizontal_padding);
                _yAxisWidth = Resources.GetDimension(Resource
                    .Dimension
                    .y_axis_width);
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            var dateTimeCalculator =
                ChartContext?.DateTimeTransformationCalculator;
            var dateTimeTransformation = ChartContext?.DateTimeTransformation;
            // Nothing is drawn until a context with both a transformation and a calculator is
            // bound and a moment is set.
            if (dateTimeTransformation == null
                || dateTimeCalculator == null
                || DateTime == null
                || canvas == null)
            {
                return;
            }

            var xAxisPixelMaybe =
                dateTimeCalculator.GetAbsolutePixelByDateTime(
                    dateTimeTransformation,
                    DateTime.Value);

            // Skips drawing when the moment maps to no pixel, to a negative pixel, or past Width
            // minus the Y axis width, so the line never lands on the price axis area at the right.
            if (!xAxisPixelMaybe.HasValue
                || xAxisPixelMaybe is < 0
                || xAxisPixelMaybe > Width - _yAxisWidth)
            {
                return;
            }

            var xAxisPixel = Mobile.Droid.miriNex.Extensions.DoubleExtensions.ToFloat(xAxisPixelMaybe.Value);

            using (SystemTrace.Measure())
            {
                var linePaint = _lineParameters.CreateLinePaint();

                // With a label the line stops at the label's top edge; without one it runs the
                // full height of the view.
                if (ShowLabel)
                {
                    var key = PaintFactory.CreateForText(_lineParameters.Color);
                    var textPaint =
                        PaintCache.Instance.GetImmutablePaint(key);

                    var labelBorderPaint = PaintCache.Instance
                        .GetImmutableStrokeRectanglePaint(_lineParameters
                            .Color);
                    var labelBackgroundPaint = PaintCache.Instance
                        .GetImmutableFillPaint(LabelBackgroundColor);

                    var dateTime = dateTimeCalculator
                        .UtcToUserTime(DateTime.Value);
                    // Formats the user-time value as 24-hour hours and minutes, then day, month
                    // and four-digit year separated by dots.
                    var time = dateTime.ToString("HH:mm dd.MM.yyyy");
                    var textBounds =
                        key.GetTextBounds(time, _textBoundsCache);

                    var roundingRectangle = GetRoundingRectangle(
                        xAxisPixel,
                        textBounds);

                    using (var path = new Path())
                    {
                        // The line starts at the top of the view and ends at Item2, the label's
                        // top, so it meets the label box instead of crossing it.
                        path.MoveTo(xAxisPixel, 0f);
                        path.LineTo(xAxisPixel, roundingRectangle.Item2);

                        canvas.DrawPath(path, linePaint);

                        // The background fill is drawn first and the border second, so the outline
                        // stays visible on top of the fill; the text comes last over both.
                        canvas.DrawRoundRect(
                            roundingRectangle.Item1,
                            roundingRectangle.Item2,
                            roundingRectangle.Item3,
                            roundingRectangle.Item4,
                            _cornerRadius,
                            _cornerRadius,
                            labelBackgroundPaint);
                        canvas.DrawRoundRect(
                            roundingRectangle.Item1,
                            roundingRectangle.Item2,
                            roundingRectangle.Item3,
                            roundingRectangle.Item4,
                            _cornerRadius,
                            _cornerRadius,
                            labelBorderPaint);

                        var textX =
                            roundingRectangle.Item1 +
                            _xAxisLabelHorizontalPadding;
                        // The text baseline is the box top plus the vertical padding plus the
                        // measured text height, which places the glyphs just inside the top
                        // padding.
                        var textY = roundingRectangle.Item2
                                    + _labelVerticalPadding
                                    + textBounds.Height();

                        canvas.DrawText(time, textX, textY, textPaint);
                    }
                }
                else
                {
                    using (var path = new Path())
                    {
                        path.MoveTo(xAxisPixel, 0f);
                        path.LineTo(xAxisPixel, Height);

                        canvas.DrawPath(path, linePaint);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the label box as (left, top, right, bottom), matching the argument order of
        /// DrawRoundRect. The box is centered on xPixel but its left edge is clamped to 0; for a
        /// text width of 80, xPixel 100 gives left 60, while xPixel 30 gives left 0. The width
        /// halving is integer division, so a width of 81 shifts by 40.
        /// </summary>
        private (float, float, float, float) GetRoundingRectangle(
            float xPixel,
            Rect textBounds)
        {
            var left = Math.Max(
                0f,
                xPixel - textBounds.Width() / 2);
            // Anchors the box in the bottom strip reserved for the X axis label; with Height 500,
            // axis height 40, offset 4, text height 20 and padding 6, top is 464 and bottom is
            // 496.
            var top = Height - _xAxisHeight + _labelTopOffset;
            var bottom = top + textBounds.Height()
                               + _labelVerticalPadding * 2;
            var right = left + textBounds.Width()
                              + _xAxisLabelHorizontalPadding * 2;

            return (left, top, right, bottom);
        }
    }
}
