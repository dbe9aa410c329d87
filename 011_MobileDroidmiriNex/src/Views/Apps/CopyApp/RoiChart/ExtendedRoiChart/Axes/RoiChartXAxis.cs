/*
 * Draws the date labels along the bottom of the ROI chart and publishes where they land. Setting
 * MinMax or a size change recomputes how many labels fit and the spacing between them, rebuilds
 * the date/pixel transformation and schedules a redraw. OnDraw then places each label, reads its
 * date from the transformation at that spot, stores the label centres in LabelPositions and raises
 * LabelPositionsChanged. The transformation is also written into a shared canvas context, once one
 * is set, so other chart parts can map dates to pixels.
 */
using System;
using System.Collections.Generic;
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
using Mobile.ViewModels.Chart.Axes;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart.Axes
{
    [Register("mirinex.RoiChartXAxis")]
    public class RoiChartXAxis : ViewWithLogs
    {
        /// <summary>
        /// Sample text measured to size every label slot; real labels are measured separately once
        /// formatted.
        /// </summary>
        private const string LongestLabelText = "12 MMM 2018";

        /// <summary>
        /// Passed to GetTextBounds as its cache, keyed by label text and paint key.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private readonly float _minimumDistanceBetweenLabels;
        private readonly float _topOffset;
        private ICanvasContext _canvasContext;
        private IRoiDateTimeTransformation _dateTimeTransformation;
        /// <summary>
        /// Set by UpdateVisibleLabelCount from the sample width, then replaced in OnDraw from the
        /// first label's real width; that value is kept after the draw.
        /// </summary>
        private float _distanceBetweenLabelsInPixels;
        private MinMax<DateTime> _minMax;
        /// <summary>
        /// Left at 0 whenever the range or width is unusable, so OnDraw publishes an empty position
        /// array.
        /// </summary>
        private int _visibleLabelCount;

        public float[] LabelPositions { get; private set; } = Array.Empty<float>();

        public RoiChartXAxis(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources!;
            _topOffset = resources.GetDimension(Resource.Dimension.xAxisPadding);
            _minimumDistanceBetweenLabels = resources.GetDimension(Resource.Dimension.xMinimumDistanceBetweenDateTimeLabelsInDp);
        }

        /// <summary>
        /// Set through binding; each assignment rebuilds the label layout and transformation.
        /// </summary>
        public MinMax<DateTime> MinMax
        {
            get => _minMax;
            [UsedImplicitly]
            set
            {
                _minMax = value;
                UpdateInternalProperties();
            }
        }

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);
            UpdateInternalProperties();
        }

        public event Action LabelPositionsChanged;

        /// <summary>
        /// The label count is computed before the transformation is rebuilt; Invalidate triggers
        /// OnDraw, which reads both.
        /// </summary>
        private void UpdateInternalProperties()
        {
            UpdateVisibleLabelCount();
            RecreateDateTimeTransformation();
            Invalidate();
        }

        /// <summary>
        /// With an invalid range or zero width the method returns early, so the previous
        /// transformation stays in place and in the canvas context.
        /// </summary>
        private void RecreateDateTimeTransformation()
        {
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }

            // Maps Min..Max onto 0..Width pixels; the user time service is resolved here each time
            // the transformation is rebuilt.
            var dateTimeTransformation = new RoiDateTimeTransformation(MinMax.Min, MinMax.Max, Width,
                Core.Framework.Extension.Application.Resolver.Instance.Resolve<Common.Domain.Time.IUserTimeService>());
            SetDateTimeTransformation(dateTimeTransformation);
        }

        /// <summary>
        /// Treats a range as unusable when Min is DateTime.MaxValue, when Min is default(DateTime),
        /// or when Max equals Min, which would give a zero-length span to divide across the width.
        /// </summary>
        private bool IsMinMaxValid()
        {
            if (MinMax.Min == DateTime.MaxValue)
            {
                return false;
            }

            if (MinMax.Min == default)
            {
                return false;
            }

            if ((MinMax.Max - MinMax.Min).Ticks == 0)
            {
                return false;
            }

            return true;
        }

        private void UpdateVisibleLabelCount()
        {
            // Reset first so that an early return leaves no labels to draw.
            _visibleLabelCount = 0;
            if (!IsMinMaxValid() || Width == 0)
            {
                return;
            }

            var maxLabelWidth = GetMaxLabelWidth();
            _visibleLabelCount =
                LabelDistanceCalculator.CalculateVisibleLabelCount(maxLabelWidth, Width, _minimumDistanceBetweenLabels);
            _distanceBetweenLabelsInPixels =
                (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(Width, maxLabelWidth,
                    _visibleLabelCount);
        }

        private float GetMaxLabelWidth()
        {
            var (paintKey, paint) = GetTextPaint();
            return paint.MeasureText(LongestLabelText);
        }

        /// <summary>
        /// Returns without raising the event when no transformation exists yet. Otherwise it always
        /// publishes an array of exactly _visibleLabelCount entries, possibly empty.
        /// </summary>
        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            var dateTimeTransformation = _dateTimeTransformation;
            if (dateTimeTransformation is null)
            {
                return;
            }

            var visibleLabelsPositions = new float[_visibleLabelCount];
            if (_visibleLabelCount == 0)
            {
                RaiseLabelPositionsChanged(visibleLabelsPositions);
                return;
            }

            using (SystemTrace.Measure())
            {
                var currentPosition = 0f;
                var (paintKey, labelPaint) = GetTextPaint();
                var halfWidth = labelPaint.MeasureText(LongestLabelText) / 2;
                for (var i = 0; i < _visibleLabelCount; i++)
                {
                    // The date shown in a slot is the one at the slot's middle: the slot's left
                    // edge plus half the sample text width.
                    var xDateTimeLabelPixel = currentPosition + halfWidth;

                    var labelText =
                        XAxisDateLabelBuilder.FormatDate(dateTimeTransformation.GetUserDateTimeByPixel(xDateTimeLabelPixel));
                    var textBounds =
                        paintKey.GetTextBounds(labelText, _textBoundsCache);

                    // Text is drawn with its baseline at the top padding plus the label's measured
                    // height.
                    var verticalPosition = _topOffset + textBounds.Height();

                    canvas.DrawText(labelText, currentPosition, verticalPosition, labelPaint);

                    var textWidth = textBounds.Width();

                    // Published position is the centre of the text actually drawn, not the
                    // sample-width centre used to pick the date.
                    visibleLabelsPositions[i] = currentPosition + textWidth / 2f;

                    // Only the first label recalculates the gap, using its real text width and the
                    // view width less 2 dp, so the remaining labels are spaced from that value.
                    if (i == 0)
                    {
                        _distanceBetweenLabelsInPixels =
                            (float)LabelDistanceCalculator.CalculateMarginBetweenLabels(Width - 2d.ToPixels().ToInt(),
                                textWidth, _visibleLabelCount);
                    }

                    // Advances by real width plus gap; for example, starting at 0 with an 80 px
                    // label and a 40 px gap, the next label starts at 120.
                    currentPosition += textWidth + _distanceBetweenLabelsInPixels;
                }
            }

            RaiseLabelPositionsChanged(visibleLabelsPositions);
        }

        private void RaiseLabelPositionsChanged(float[] labelPositions)
        {
            // The property is assigned before the event fires, so handlers read the new array from
            // LabelPositions.
            LabelPositions = labelPositions;
            LabelPositionsChanged.Raise();
        }

        private (PaintKey, Paint) GetTextPaint()
        {
            // The paint comes from the shared paint cache for a text paint in the theme's mainText
            // colour; it is looked up again on each call.
            var paintKey = PaintFactory
                .CreateForText(this.GetMaterialColor(Resource.Attribute.mainText));
            return (paintKey, PaintCache.Instance.GetImmutablePaint(paintKey));
        }

        /// <summary>
        /// Pushes the current transformation, which may still be null, into the newly supplied
        /// context.
        /// </summary>
        public void SetCanvasContext(ICanvasContext canvasContext)
        {
            _canvasContext = canvasContext;
            SetDateTimeTransformation(_dateTimeTransformation);
        }

        /// <summary>
        /// Stores the transformation locally for OnDraw and mirrors it into the canvas context when
        /// one is set.
        /// </summary>
        private void SetDateTimeTransformation(IRoiDateTimeTransformation dateTimeTransformation)
        {
            _dateTimeTransformation = dateTimeTransformation;
            if (_canvasContext is not null)
            {
                _canvasContext.DateTimeTransformation = dateTimeTransformation;
            }
        }
    }
}
