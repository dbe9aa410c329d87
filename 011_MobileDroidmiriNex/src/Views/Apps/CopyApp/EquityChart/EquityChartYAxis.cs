/*
 * Draws value labels for the equity chart and publishes their pixel positions for the grid.
 * Setting MinMax, or a size change, rebuilds a value-to-pixel transformation. That
 * transformation's height is reduced by one label height and shifted by half of it, so the top and
 * bottom labels fit inside the view. On draw, a step size from the range's order of magnitude
 * decides how many labels there are. The labels are spaced evenly from the top, each one shows the
 * value at its pixel, and LabelPositionsChanged reports those pixels. An optional canvas context
 * receives the transformation whenever it changes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart
{
    [Register("ctrader.EquityChartYAxis")]
    public class EquityChartYAxis : ViewWithLogs
    {
        /// <summary>
        /// Label height is measured on this fixed sample string, so spacing does not change as
        /// label values change.
        /// </summary>
        private const string LongestLabelText = "10000000000.00%";
        private ICanvasContext _canvasContext;
        private double _distanceBetweenLabelsInPixels;
        private MinMax _minMax;
        private int _visibleLabelCount;
        private IYTransformation _yTransformation;

        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private string _formatText = "{0}";

        /// <summary>
        /// Replaced on every draw with the pixel y of each label line; it starts empty so readers
        /// never see null.
        /// </summary>
        public double[] LabelPositions { get; private set; } = Array.Empty<double>();

        public EquityChartYAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string FormatText
        {
            get => _formatText;

            [UsedImplicitly]
            set
            {
                _formatText = value;
                Invalidate();
            }
        }

        public MinMax MinMax
        {
            get => _minMax;

            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        public event Action LabelPositionsChanged;

        private void SetYTransformation(IYTransformation yTransformation)
        {
            _yTransformation = yTransformation;

            // The context is optional; SetCanvasContext later pushes whatever transformation
            // exists by then.
            if (_canvasContext != null)
                _canvasContext.YTransformation = _yTransformation;
        }

        private void UpdateInternalProperties()
        {
            IYTransformation yTransformation = TryCreateYTransformation(MinMax);

            SetYTransformation(yTransformation);

            Invalidate();
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        private IYTransformation TryCreateYTransformation(MinMax minMax)
        {
            // A null result makes OnDraw return early. This happens when there is no height yet,
            // when the range is flat, or when Min is still double.MaxValue.
            if (Height == 0 || minMax.Delta == 0 || minMax.Min == double.MaxValue)
            {
                return null;
            }

            int maxLabelHeight = GetMaxLabelHeight();
            double halfMaxLabelHeight = maxLabelHeight * 0.5;

            // Example: with Height 500 and a label height of 20, values are mapped over 480 pixels
            // and offset by 10, leaving half a label of room above the top value and below the
            // bottom value.
            return new YTransformationWithOffset(YTransformationFactory.Create(minMax.Min, minMax.Max, Height - maxLabelHeight, 0), halfMaxLabelHeight);
        }

        private int GetMaxLabelHeight()
        {
            (PaintKey, Paint) textPaint = GetTextPaint();
            string textContent = LongestLabelText;
            Rect bounds = textPaint.Item1.GetTextBounds(textContent, _textBoundsCache);

            int height = bounds.Height();
            return height;
        }

        private (PaintKey, Paint) GetTextPaint()
        {
            PaintKey textPaintKey = PaintFactory.CreateForText(this.GetMaterialColor(Resource.Attribute.ctrader_chart_body_text));
            Paint textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);
            return (textPaintKey, textPaint);
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            if (_yTransformation == null)
                return;

            base.OnDraw(canvas);

            int maxLabelHeight = GetMaxLabelHeight();
            double halfMaxLabelHeight = maxLabelHeight / 2.0;
            double y = halfMaxLabelHeight;

            // A range below 1 is raised to 1 so Log10 stays non-negative; in that case a fixed
            // step is used.
            double delta = _minMax.Max - _minMax.Min;
            if(delta < 1)
                delta = 1;

            // The step starts at the range's power of ten and is then made finer when the range
            // holds few such powers. Example: delta 350 gives 100 with n 3.5, so the step becomes
            // 50; delta 150 gives 100 with n 1.5, so the step becomes 20; delta 800 keeps 100.
            double temp = Math.Log10(delta).Floor();
            double start = (double)Math.Pow(10, temp);
            double n = delta / start;

            if (delta == 1)
            {
                start = .37;
            }
            else if (n <= 2)
                start /= 5;
            else if (n < 5)
                start /= 2;

            // Only the length of this array is used. Label text comes from the transformation at
            // each pixel, and the values are overwritten with pixel positions below.
            double[] digits = NiceDigitsGenerator.GetLines(start, _minMax.Min, _minMax.Max, 2);

            _visibleLabelCount = digits.Length;

            // The leftover height is spread as equal gaps between the labels.
            _distanceBetweenLabelsInPixels = LabelDistanceCalculator.CalculateMarginBetweenLabels(Height, maxLabelHeight, _visibleLabelCount);
            (PaintKey paintKey, Paint textPaint) = GetTextPaint();

            LabelInfo[] labels = new LabelInfo[_visibleLabelCount];

           // The generated array is reused as the output buffer for pixel positions.
           var arrays = digits;

            IYTransformation yTransformation = _yTransformation;

            // The first label is at half a label height, and each next label is one label height
            // plus one gap lower. Example: label 20 and gap 60 give 10, 90, 170 and so on.
            for (int i = 0; i < _visibleLabelCount; ++i)
            {
                LabelInfo labelInfo = CreateLabelInfo(yTransformation, y, paintKey, halfMaxLabelHeight);
                labels[i] = labelInfo;
                // The grid line position is the label's y before the baseline shift in
                // CreateLabelInfo.
                arrays[i] = y;
                y += maxLabelHeight + _distanceBetweenLabelsInPixels;
            }

            DrawLabels(canvas, labels, textPaint);

            // This event is raised on every draw, and EquityChartView forwards it to the canvas as
            // horizontal grid lines.
            RaiseLabelPositionsChanged(arrays);
        }

        private static void DrawLabels(Canvas canvas, IReadOnlyCollection<LabelInfo> labels, Paint textPaint)
        {
            foreach (LabelInfo labelInfo in labels)
            {
                canvas.DrawText(labelInfo.Text, 0, (float)labelInfo.PositionY, textPaint);
            }
        }

        private LabelInfo CreateLabelInfo(IYTransformation yTransformation, double y, PaintKey paintKey, double halfMaxLabelHeight)
        {
            double price = yTransformation.GetPriceByPixel(y);
            // The value is converted to decimal, shortened with a power prefix to two places, then
            // inserted into FormatText, whose default is just the value.
            string text = string.Format(CultureInfo.InvariantCulture, FormatText, ((decimal)price).ToAmountWithPowerPrefixString(2));
            int textWidth = paintKey.GetTextBounds(text, _textBoundsCache).Width();
            // DrawText uses y as the baseline, so moving it half a label down places the text
            // around the grid line rather than above it.
            var labelInfo = new LabelInfo(text, textWidth, (y + halfMaxLabelHeight));
            return labelInfo;
        }

        private void RaiseLabelPositionsChanged(double[] labelPositions)
        {
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        /// <summary>
        /// The current transformation is pushed at once, so a context attached after layout is not
        /// left without one.
        /// </summary>
        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;

            SetYTransformation(_yTransformation);
        }
    }
}
