/*
 * Draws the vertical value axis of an ROI chart as right-aligned text labels spaced evenly down
 * the view, and publishes each label's pixel position for other chart parts. Setting MinMax or
 * changing size rebuilds a pixel-to-value transformation and the label count. Drawing then samples
 * that transformation at each label position and formats the value with FormatText. The
 * transformation is shared with a canvas context once one is supplied, whichever of
 * SetCanvasContext and MinMax comes first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Chart;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes
{
	[Register("ctrader.RoiChartYAxis")]
	public class RoiChartYAxis : ViewWithLogs
    {
        /// <summary>
        /// Raised after each draw that has a transformation, including with an empty array when no
        /// labels fit.
        /// </summary>
        public event Action LabelPositionsChanged;

        /// <summary>
        /// Pixel y at which each label's value was sampled; the text baseline sits half a label
        /// height lower.
        /// </summary>
        public float[] LabelPositions { get; private set; } = Array.Empty<float>();

        /// <summary>
        /// Only the measured height of this sample text is used, and it serves as the height of
        /// every label.
        /// </summary>
        private const string LongestLabelText = "10000.00%";
        private readonly float _minimumDistanceBetweenLabels;
        /// <summary>
        /// Measured text bounds, cached by text and paint key and shared by the height and width
        /// measurements.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private ICanvasContext _canvasContext;
        private string _formatText = "{0}";
        private float _distanceBetweenLabelsInPixels;
        private MinMax _minMax;
        private int _visibleLabelCount;
        private IYTransformation _yTransformation;

        public RoiChartYAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;
            _minimumDistanceBetweenLabels = resources.GetDimension(2131099733);
        }

        /// <summary>
        /// Composite format applied with the value as argument 0 and invariant culture. Changing it
        /// only redraws, without recomputing the label count or spacing.
        /// </summary>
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

        private void SetYTransformation(IYTransformation yTransformation)
        {
            _yTransformation = yTransformation;

            if (_canvasContext != null)
            {
                _canvasContext.YTransformation = _yTransformation;
            }
        }

        private void UpdateInternalProperties()
        {
            var yTransformation = TryCreateYTransformation(MinMax);
            SetYTransformation(yTransformation);
            UpdateVisibleLabelCount(MinMax);
            Invalidate();
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        /// <summary>
        /// Returns null for zero height, zero range, or Min equal to double.MaxValue, and drawing
        /// then stops. Otherwise the range is mapped over Height minus one label height and wrapped
        /// with half a label height as offset: Height 500 and label height 20 give 480 pixels with
        /// an offset of 10.
        /// </summary>
        private IYTransformation TryCreateYTransformation(MinMax minMax)
        {
            if (Height == 0 || minMax.Delta == 0 || minMax.Min == double.MaxValue)
            {
                return null;
            }

            var maxLabelHeight = GetMaxLabelHeight();

            var maxLabelHalfHeight = maxLabelHeight * 0.5;

            return new YTransformationWithOffset(YTransformationFactory.Create(minMax.Min, minMax.Max, Height - maxLabelHeight), maxLabelHalfHeight);
        }

        /// <summary>
        /// The count is reset first so that a rejected range leaves no stale labels, and the same
        /// guards as TryCreateYTransformation apply.
        /// </summary>
        private void UpdateVisibleLabelCount(MinMax minMax)
        {
            _visibleLabelCount = 0;

            if (minMax.Min == double.MaxValue || minMax.Delta == 0 || Height == 0)
            {
                return;
            }

            var maxLabelWidth = GetMaxLabelHeight();

            // First finds the most labels that fit the height with the minimum gap, then adjusts
            // that count to the value range, then computes the gap that spreads the chosen count
            // over the height.
            var maxCount = LabelDistanceCalculator.CalculateVisibleLabelCount(maxLabelWidth, Height, _minimumDistanceBetweenLabels);

            _visibleLabelCount = LabelDistanceCalculator.FindBetterVisibleLabelCount(minMax.Delta, maxCount);

            _distanceBetweenLabelsInPixels = (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(Height, maxLabelWidth, _visibleLabelCount);
        }

        private int GetMaxLabelHeight()
        {
            return GetTextPaint().PaintKey.GetTextBounds(LongestLabelText, _textBoundsCache).Height();
        }

        private (PaintKey PaintKey, Paint Paint) GetTextPaint()
        {
            var viewKey = PaintFactory.CreateForText(
                this.GetMaterialColor(2130903317)
            );

            return (viewKey, PaintCache.Instance.GetImmutablePaint(viewKey));
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Without a transformation nothing is drawn, and LabelPositions keeps its previous
            // value.
            if (_yTransformation == null)
            {
                return;
            }

            var labelPositions = new float[_visibleLabelCount];

            if (_visibleLabelCount == 0)
            {
                RaiseLabelPositionsChanged(labelPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                var yTransformation = _yTransformation;
                var labels = new LabelInfo[_visibleLabelCount];
                var maxLabelHeight = GetMaxLabelHeight();
                var halfMaxLabelHeight = maxLabelHeight / 2.0F;
                // Positions step by label height plus gap: with height 20 and gap 30 they are 10,
                // 60, 110 and so on.
                var y = 0 + halfMaxLabelHeight;

                var (textKey, textPaint) = GetTextPaint();

                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    var labelInfo = CreateLabelInfo(yTransformation, y, textKey, halfMaxLabelHeight);
                    labels[i] = labelInfo;

                    labelPositions[i] = y;

                    y += maxLabelHeight + _distanceBetweenLabelsInPixels;
                }

                DrawLabels(canvas, labels, textPaint);
            }

            RaiseLabelPositionsChanged(labelPositions);
        }

        /// <summary>
        /// Right-aligns the labels by starting each at the widest label's width minus its own, so
        /// widths 40 and 55 draw at x 15 and 0.
        /// </summary>
        private static void DrawLabels(Canvas canvas, IReadOnlyCollection<LabelInfo> labels, Paint textPaint)
        {
            var longestWidth = labels.Count > 0 ? labels.Max(info => info.TextWidth) : 0;

            foreach (var labelInfo in labels)
            {
                canvas.DrawText(labelInfo.Text, longestWidth - labelInfo.TextWidth, (float)labelInfo.PositionY, textPaint);
            }
        }

        private LabelInfo CreateLabelInfo(IYTransformation yTransformation, float y, PaintKey paintKey, float halfMaxLabelHeight)
        {
            var price = yTransformation.GetPriceByPixel(y);
            var labelText = string.Format(CultureInfo.InvariantCulture, FormatText, price);
            var width = paintKey.GetTextBounds(labelText, _textBoundsCache).Width();

            return new LabelInfo(labelText, width, y + halfMaxLabelHeight);
        }

        private void RaiseLabelPositionsChanged(float[] labelPositions)
        {
            // The property is set before the event so that handlers read the new positions.
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        /// <summary>
        /// Pushes the current transformation, if any, into the new context so it matches even when
        /// MinMax was set first.
        /// </summary>
        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            SetYTransformation(_yTransformation);
        }
    }
}
