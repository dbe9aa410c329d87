/*
 * Draws the chart's time axis as a row of date labels, each with a short tick line at its bar's
 * pixel. Setting the colour or zoom properties invalidates the view. DrawOnCanvas moves an x
 * cursor from the first-label offset to the view width. At each step
 * CrossPlatformXAxis.GetGridIndex maps the cursor to a bar index, XAxisDateLabelBuilder formats
 * that bar's user date relative to the previous label, and the cursor then advances by the label's
 * width plus a fixed gap. Label bounds are measured through a per-view cache.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Axes;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
    [Register("ctrader.XAxis")]
    public class XAxis : PanelSubView
    {
        private readonly float _distanceBetweenLabels;
        private readonly float _firstLabelOffset;
        /// <summary>
        /// Passed to GetTextBounds so label strings already seen with the same paint key need not
        /// be measured again.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new();
        private readonly XAxisDateLabelBuilder _labelBuilder;
        private readonly float _lineHeight;
        private readonly float _topOffset;
        private Color _labelForeground;
        private Color _separatorStroke;
        private IZoomParameters _zoomParameters;

        public XAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var resources = ApplicationContext.Instance.Resources;

            _labelBuilder = new XAxisDateLabelBuilder();
            // With no resources, all four dimensions stay 0: labels start at x 0 and tick lines
            // have zero height.
            if (resources != null)
            {
                _topOffset = resources.GetDimension(Resource.Dimension.SmartDimension_17_5);
                _firstLabelOffset = resources.GetDimension(Resource.Dimension.SmartDimension_16);
                _lineHeight = resources.GetDimension(2131099661);
                _distanceBetweenLabels = resources.GetDimension(Resource.Dimension.SmartDimension_15);
            }
        }

        /// <summary>
        /// Labels are drawn during a fling too; only the tick lines are skipped then.
        /// </summary>
        protected override bool DrawInFlingMode => true;

        /// <summary>
        /// DrawOnCanvas calls ZoomParameters.GetIndexDistanceForVerticalGridLines without its own
        /// null check, so that dereference relies on this condition.
        /// </summary>
        protected override bool IsDrawAllowed => PanelViewModel != null &&
                                                 PanelViewModel.ChartContext.UIThreadDataManager.RecordCount > 0 &&
                                                 ZoomParameters != null;

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                _zoomParameters = value;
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
            using (SystemTrace.Measure())
            {
                if (PanelViewModel == null)
                {
                    return;
                }

                var dateTimeTransformation = PanelViewModel.ChartContext.DateTimeTransformation;
                var dateTimeTransformationCalculator = PanelViewModel.ChartContext.DateTimeTransformationCalculator;
                var viewPort = PanelViewModel.ChartContext.ViewPort;
                var width = Width;
                // Stays null until the first label is drawn; FormatDate gets the date of the last
                // label actually drawn, not the last one skipped.
                DateTime? dateOfPreviousLabel = null;

                var paint = PaintCache.Instance.GetImmutableStrokePaint(SeparatorStroke);
                var textPaintKey = PaintFactory.CreateForText(LabelForeground);
                var textPaint = PaintCache.Instance.GetImmutablePaint(in textPaintKey);
                // The width of a fixed sample label is measured here and passed to GetGridIndex as
                // the text width for each step.
                var textWidth = textPaint.MeasureText("99 XXX 99:99, UTC+99");
                var indexDistanceForVerticalGridLines =
                    ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);
                var userTimeOffset = dateTimeTransformationCalculator.UserTimeOffset();

                double x = _firstLabelOffset;
                while (x <= width)
                {
                    var foundGridIndex = CrossPlatformXAxis.GetGridIndex(dateTimeTransformationCalculator,
                        dateTimeTransformation, x, textWidth, indexDistanceForVerticalGridLines);

                    // No index for this position ends the loop; nothing further right is tried.
                    if (!foundGridIndex.HasValue)
                    {
                        break;
                    }

                    // An index past the last visible bar ends drawing at once, since the cursor
                    // only moves right.
                    if (foundGridIndex > viewPort.MaxVisibleIndex)
                    {
                        return;
                    }

                    var userDateTime = dateTimeTransformationCalculator.GetUserDateTimeByIndex(foundGridIndex.Value);
                    var formattedDateAsString =
                        _labelBuilder.FormatDate(userDateTime, dateOfPreviousLabel, userTimeOffset);
                    var textBounds = textPaintKey.GetTextBounds(formattedDateAsString, _textBoundsCache);

                    // A label is drawn only if it ends inside the view. For example, with width
                    // 1000, x 950 and text width 80, the label is skipped, the cursor still
                    // advances, and the loop ends.
                    if (x + textBounds.Width() < width)
                    {
                        var textY = _topOffset + textBounds.Height();
                        canvas.DrawText(formattedDateAsString, (float)x, textY, textPaint);

                        // The tick goes at the pixel of the bar index, not at the cursor x, so a
                        // label's left edge and its tick need not line up.
                        var xPixel =
                            dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation,
                                foundGridIndex.Value);

                        if (!IsInFlingMode)
                        {
                            canvas.DrawLine((float)xPixel, 0, (float)xPixel, _lineHeight, paint);
                        }

                        dateOfPreviousLabel = userDateTime;
                    }

                    // The cursor moves by the real label width, not the sample width. For example,
                    // x 40, label width 120 and gap 15 give the next x of 175.
                    x += textBounds.Width() + _distanceBetweenLabels;
                }
            }
        }
    }
}
