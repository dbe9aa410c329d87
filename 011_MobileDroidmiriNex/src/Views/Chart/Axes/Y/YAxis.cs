/*
 * Draws the price scale of a chart panel: for each horizontal grid price from the panel view model
 * it writes the price label and a short tick line at that price's pixel row. Colors and precision
 * are set through properties that trigger a redraw, and drawing is also allowed during fling.
 */
using JetBrains.Annotations;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    [Register("mirinex.YAxis")]
    public class YAxis : PanelSubView
    {
        private readonly float _leftOffset;
        private readonly float _lineLength;
        private readonly float _textSize;
        private Color _labelForeground;
        private int _scalePrecision;
        private Color _separatorStroke;

        public YAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Dimensions come from the application-wide resources rather than the view's own
            // context; if they are unavailable, text size, tick length and left offset stay 0.
            var resources = ApplicationContext.Instance.Resources;

            if (resources != null)
            {
                _textSize = resources.GetDimension(Resource.Dimension.x_axis_text_size);
                _lineLength = resources.GetDimension(Resource.Dimension.line_length);
                _leftOffset = resources.GetDimension(Resource.Dimension.y_axis_label_left_offset);
            }
        }

        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// Drawing is allowed only once the panel view model exists and provides a list of
        /// horizontal lines.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel?.GetHorizontalLines() != null;

        public int ScalePrecision
        {
            get => _scalePrecision;
            set
            {
                _scalePrecision = value;
                Invalidate();
            }
        }

        public Color SeparatorStroke
        {
            get => _separatorStroke;
            [UsedImplicitly]
            set
            {
                _separatorStroke = value;
                Invalidate();
            }
        }

        public Color LabelForeground
        {
            get => _labelForeground;
            [UsedImplicitly]
            set
            {
                _labelForeground = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            if (PanelViewModel == null)
            {
                return;
            }

            var horizontalLines = PanelViewModel.GetHorizontalLines();
            var transformation = PanelViewModel.PanelContext.YTransformation;
            // Draws nothing while the chart holds no data records, even if grid prices are
            // available.
            if (PanelViewModel.ChartContext.UIThreadDataManager.RecordCount == 0)
            {
                return;
            }

            var scalePrecision = ScalePrecision;

            // Builds a fixed-point format string; precision 2 gives "f2", so 1234.5 is shown as
            // "1234.50".
            var precisionFormat = "f" + scalePrecision;

            var linePaint = PaintCache.Instance.GetImmutableStrokePaint(SeparatorStroke);
            var textPaint = PaintCache.Instance.GetImmutableTextPaint(LabelForeground);

            foreach (var priceLabel in horizontalLines)
            {
                var y = (float) transformation.GetPixelByPrice(priceLabel);
                // Moves the text baseline down by 30% of the text size so the label sits roughly
                // centered on the tick; with text size 30 the baseline is 9 pixels below the line.
                var textY = y + _textSize * 0.3;

                canvas.DrawText(priceLabel.ToString(precisionFormat), _leftOffset, (float) textY, textPaint);
                // The tick runs from the left edge for the configured line length at the same row
                // as the label.
                canvas.DrawLine(0f, y, _lineLength, y, linePaint);
            }
        }
    }
}
