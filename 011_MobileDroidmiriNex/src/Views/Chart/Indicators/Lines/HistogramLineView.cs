/*
 * Draws an indicator's data series as a histogram: for each visible bar index it draws one
 * vertical stroke from the value's pixel to the pixel of price zero. The panel's price transform
 * gives y and the chart's date-time transform gives x. The base view supplies the contexts and the
 * line view model, whose line parameters pick the stroke paint.
 */
using System;
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Common.Domain.DataSeries;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class HistogramLineView : LineViewBase
    {
        public HistogramLineView(Context context, IIndicatorLineViewModel indicatorLineViewModel) 
            : base(context, indicatorLineViewModel)
        {
        }

        /// <summary>
        /// Walks the visible index range once per draw. Each non-NaN value becomes a stroke against
        /// a zero baseline, so positive and negative values extend to opposite sides of it.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;

            var yTransform = PanelContext.YTransformation;
            var xtransform = ChartContext.DateTimeTransformation;
            var calculator = ChartContext.DateTimeTransformationCalculator;
            var maxVisibleIndex = ChartContext.ViewPort.MaxVisibleIndex;
            
            var xCoordinate = ChartContext.ViewPort.XCoordinate;
            var startVisibleIndex = xCoordinate.Index;

            // The baseline is computed once per draw, since every bar in the loop shares it.
            var zeroYpixel = (float) yTransform.GetPixelByPrice(0);
            var lineParameters = LineParametersConverter.Instance.Convert(IndicatorLineViewModel.Line.LineParameters);
            var paint = PaintCache.Instance.GetImmutableStrokePaint(lineParameters);
            

            // Both bounds are inclusive: from the viewport's x-coordinate index up to and
            // including MaxVisibleIndex. For example, 10 to 14 draws five bars.
            for (var i = startVisibleIndex; i <= maxVisibleIndex ; i++)
            {
                var xPixel = (float) calculator.GetPixelByIndex(xtransform, i);
                // The series must be a WritableDataSeries<double>; any other runtime type makes
                // this cast throw InvalidCastException.
                var value = ((WritableDataSeries<double>) IndicatorLineViewModel.DataSeries)[i];
                // NaN marks a missing value and leaves a gap at that index rather than a
                // zero-height stroke.
                if (!double.IsNaN(value))
                {
                    var yPixel = (float) yTransform.GetPixelByPrice(value);
                    canvas.DrawLine(xPixel, yPixel, xPixel, zeroYpixel, paint);
                }
            }
        }
    }
}
