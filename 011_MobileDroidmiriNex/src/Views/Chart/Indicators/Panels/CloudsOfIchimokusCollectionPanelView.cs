/*
 * Fills the Ichimoku clouds on the chart: for each cloud view model, it fills the band between its
 * two leading spans one bar pair at a time over the visible bars. Setting ItemsSource keeps only
 * the cloud view models and asks for a redraw, and OnDraw then walks that list. Each segment runs
 * from bar i to bar i+1 and is a four-cornered path: span A from left to right, then span B from
 * right to left. Any missing span value leaves that one segment unfilled, so the cloud shows gaps
 * there instead of breaking off.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// The clouds of the Ichimoku indicators on the price panel: for each, the area between its two leading spans,
    /// filled bar by bar over the visible bars.
    /// </summary>
    [Register("ctrader.CloudsOfIchimokusCollectionPanelView")]
    public class CloudsOfIchimokusCollectionPanelView : ViewWithLogs
    {
        private IEnumerable _itemsSource;
        private List<ICloudOfIchimokuViewModel> _clouds = new List<ICloudOfIchimokuViewModel>();

        public CloudsOfIchimokusCollectionPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                // Items that are not cloud view models are dropped, and a null source gives an
                // empty list, so OnDraw then draws nothing.
                _clouds = value?.OfType<ICloudOfIchimokuViewModel>().ToList() ?? new List<ICloudOfIchimokuViewModel>();
                // The drawing reads only _clouds, so without a redraw the new source would show
                // only after some other invalidation.
                Invalidate();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;
            foreach (var cloud in _clouds)
            {
                var chart = cloud.PanelContext.ChartContext;
                var y = cloud.PanelContext.YTransformation;
                using var paint = new Paint { Color = cloud.Color.ToAndroidColor() };
                paint.SetStyle(Paint.Style.Fill);
                // The loop stops below MaxVisibleIndex because it also reads bar i + 1; for
                // example, Index 10 and MaxVisibleIndex 13 give the segments 10–11, 11–12 and
                // 12–13.
                for (var i = chart.ViewPort.XCoordinate.Index; i < chart.ViewPort.MaxVisibleIndex; i++)
                {
                    double a0 = cloud.SenkouSpanA[i], b0 = cloud.SenkouSpanB[i], a1 = cloud.SenkouSpanA[i + 1], b1 = cloud.SenkouSpanB[i + 1];
                    // A NaN at any of the four corners (for example, where a span has no value
                    // yet) skips only this segment.
                    if (double.IsNaN(a0) || double.IsNaN(b0) || double.IsNaN(a1) || double.IsNaN(b1))
                        continue;
                    float x0 = (float)chart.DateTimeTransformationCalculator.GetPixelByIndex(chart.DateTimeTransformation, i);
                    float x1 = (float)chart.DateTimeTransformationCalculator.GetPixelByIndex(chart.DateTimeTransformation, i + 1);
                    using var path = new Path();
                    // The corners go A0, A1, B1, B0, so the outline goes round the band without
                    // crossing itself while neither span crosses the other inside the segment.
                    path.MoveTo(x0, (float)y.GetPixelByPrice(a0));
                    path.LineTo(x1, (float)y.GetPixelByPrice(a1));
                    path.LineTo(x1, (float)y.GetPixelByPrice(b1));
                    path.LineTo(x0, (float)y.GetPixelByPrice(b0));
                    path.Close();
                    canvas.DrawPath(path, paint);
                }
            }
        }
    }
}
