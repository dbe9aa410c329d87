/*
 * Draws the indicator line on every draw pass by walking the visible bar indices. For each bar it
 * draws a straight segment from that bar's value to the next bar's value. Indices become x pixels
 * through the chart's date-time transformation, and values become y pixels through the panel's
 * price transformation. The paint comes from the shared paint cache, keyed by the converted line
 * parameters, so lines with identical parameters share one Paint.
 */
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    /// <summary>Draws an indicator line as segments joining the values of neighbouring bars; a NaN value breaks the line.</summary>
    public class PolylineLineView : LineViewBase
    {
        public PolylineLineView(Context context, IIndicatorLineViewModel indicatorLineViewModel)
            : base(context, indicatorLineViewModel)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            // With a null canvas nothing is drawn.
            if (canvas == null)
                return;

            var yTransform = PanelContext.YTransformation;
            var calculator = ChartContext.DateTimeTransformationCalculator;
            var xTransform = ChartContext.DateTimeTransformation;
            var series = IndicatorLineViewModel.DataSeries;
            var paint = PaintCache.Instance.GetImmutableStrokePaint(LineParametersConverter.Instance.Convert(IndicatorLineViewModel.Line.LineParameters));

            // The loop runs from the first visible index through MaxVisibleIndex inclusive, and
            // iteration i draws the segment from bar i to bar i + 1.
            for (var i = ChartContext.ViewPort.XCoordinate.Index; i <= ChartContext.ViewPort.MaxVisibleIndex; i++)
            {
                // Negative indices are skipped, as is any i whose next bar lies past the end of
                // the series. With 10 values the last segment drawn is from bar 8 to bar 9.
                if (i < 0 || i + 1 >= series.Count)
                    continue;
                double from = series[i], to = series[i + 1];
                // A NaN at either end drops the segment. A NaN at index 5 removes both the segment
                // from 4 to 5 and the one from 5 to 6, leaving a gap in the line.
                if (double.IsNaN(from) || double.IsNaN(to))
                    continue;
                // The transformations return doubles, which are narrowed to float for
                // Canvas.DrawLine.
                canvas.DrawLine((float)calculator.GetPixelByIndex(xTransform, i), (float)yTransform.GetPixelByPrice(from),
                    (float)calculator.GetPixelByIndex(xTransform, i + 1), (float)yTransform.GetPixelByPrice(to), paint);
            }
        }
    }
}
