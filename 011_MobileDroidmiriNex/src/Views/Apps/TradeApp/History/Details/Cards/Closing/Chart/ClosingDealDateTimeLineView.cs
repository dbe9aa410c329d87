/*
 * Draws the time axis under the closing-deal chart: a top border line plus date labels, each with
 * a short tick at its index pixel. Labels go left to right from a fixed offset, and the grid index
 * for each x comes from the date-time transformation and zoom parameters. Drawing stops once no
 * index is found or the index passes the view port's last visible one. Nothing is drawn until
 * IsDataLoaded is true and ZoomParameters and ViewPort are set.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Axes;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    [Register("mirinex.ClosingDealDateTimeLineView")]
    public class ClosingDealDateTimeLineView : ViewWithLogs
    {
        public float TextSize { get; set; }
        
        [CanBeNull]
        public IZoomParameters ZoomParameters { get; set; }

        [CanBeNull]
        public DateTimeTransformation DateTimeTransformation { get; set; }

        [UsedImplicitly]
        [CanBeNull]
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; set; }

        /// <summary>
        /// Only setting true requests a redraw; setting false leaves the last drawn frame until
        /// something else invalidates.
        /// </summary>
        [UsedImplicitly]
        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            set
            {
                _isDataLoaded = value;
                if (IsDataLoaded)
                {
                    Invalidate();
                }
            }
        }

        [UsedImplicitly]
        public IViewPort ViewPort { get; set; }

        /// <summary>
        /// Offsets and sizes come from application resources; without resources they all stay zero.
        /// </summary>
        public ClosingDealDateTimeLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var res = ApplicationContext.Instance.Resources;

            _labelBuilder = new XAxisDateLabelBuilder();

            if (res is not null)
            {
                _topOffset = 3.ToPixelsFloat();
                _firstLabelOffset = res.GetDimension(Mobile.Droid.miriNex.Resource.Dimension.MediumMargin);
                _lineHeight = res.GetDimension(Mobile.Droid.miriNex.Resource.Dimension.SmallMargin);
                _distanceBetweenLabels = res.GetDimension(Mobile.Droid.miriNex.Resource.Dimension.MediumMarginDouble);
                TextSize = res.GetDimension(Mobile.Droid.miriNex.Resource.Dimension.LargeText);
            }
        }

        public override void Draw(Canvas canvas)
        {
            if (!IsDataLoaded || ZoomParameters is null || canvas is null || ViewPort is null)
            {
                return;
            }

            var width = Width;
            DateTime? lastDateTime = null;
            var paintLine = PaintCache.Instance.GetImmutableStrokePaint(ViewExtensions.GetMaterialColor(this, Mobile.Droid.miriNex.Resource.Attribute.colorOutline));
            paintLine.StrokeWidth = 1F;

            var dateTimePaintKey = PaintFactory.CreateForText(ViewExtensions.GetMaterialColor(this, Mobile.Droid.miriNex.Resource.Attribute.colorOutline), TextSize);
            var paintText = PaintCache.Instance.GetImmutablePaint(in dateTimePaintKey);
            // The width of this sample label is passed to the grid lookup as the label width when
            // it picks indexes.
            var measuredLabelTextHint = paintText.MeasureText("99 XXX 99:99, UTC+99");

            var xAxisLabelIndexDistance = ZoomParameters.GetIndexDistanceForVerticalGridLines(Resources);

            // Each step advances x by the label's measured width plus the label spacing, whether
            // or not the label was drawn. For example, offset 16, label width 120 and spacing 32
            // give a next x of 168.
            for (double xCoordinate = _firstLabelOffset; xCoordinate <= width;)
            {
                var indexNullable = CrossPlatformXAxis.GetGridIndex(
                    DateTimeTransformationCalculator,
                    DateTimeTransformation,
                    xCoordinate,
                    measuredLabelTextHint,
                    xAxisLabelIndexDistance);

                if (indexNullable is null)
                {
                    break;
                }

                if (indexNullable > ViewPort.MaxVisibleIndex)
                {
                    break;
                }

                var dateTime = DateTimeTransformationCalculator.GetUserDateTimeByIndex(indexNullable.Value);

                // The previously drawn date is passed in so the label can be formatted relative to
                // it. It is updated only when a label is actually drawn.
                var label = _labelBuilder.FormatDate(
                        dateTime,
                        lastDateTime,
                        DateTimeTransformationCalculator.UserTimeOffset());

                var textBounds = dateTimePaintKey.GetTextBounds(label, _textBoundsCache);

                // A label that would cross the right edge is skipped, but the loop still advances
                // and tries the next x.
                if (xCoordinate + textBounds.Width() < width)
                {
                    // The baseline sits the label's height below the top offset. The tick runs
                    // from the top edge down to the line height at the index's own pixel, which
                    // can differ from the label's x.
                    var topPoint = _topOffset + textBounds.Height();
                    canvas.DrawText(label, (float)xCoordinate, topPoint, paintText);
                    var x = DateTimeTransformationCalculator.GetPixelByIndex(
                        DateTimeTransformation,
                        indexNullable.Value);
                    canvas.DrawLine((float)x, 0, (float)x, _lineHeight, paintLine);

                    lastDateTime = dateTime;
                }

                xCoordinate += textBounds.Width() + _distanceBetweenLabels;
            }

            // The top border is drawn after the labels and spans the full width.
            canvas.DrawLine(0, 0, Width, 0, paintLine);
        }

        private readonly Dictionary<StringPaintKeyKey, Rect> _textBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
        private readonly float _distanceBetweenLabels;
        private readonly float _firstLabelOffset;
        private readonly XAxisDateLabelBuilder _labelBuilder;
        private readonly float _lineHeight;
        private readonly float _topOffset;
        private bool _isDataLoaded;
    }
}
