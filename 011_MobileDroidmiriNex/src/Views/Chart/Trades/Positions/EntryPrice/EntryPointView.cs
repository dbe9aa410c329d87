/*
 * Draws one filled circle marking where a position was entered, at the pixel found from its entry
 * price and entry time. Each setter stores its value and invalidates only when the value changed.
 * The PanelContext setter moves the price and date-time transformation listeners from the old
 * context to the new one. On any transformation change, InvalidateIfNeeded redraws only while the
 * price's y pixel is inside the view or has just left it, so panning with the point off-screen
 * costs a single redraw. OnDraw skips drawing without a context or time, outside the view's
 * height, or inside the y-axis strip, and colours the circle by trade side.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Binding.Attributes;
using Core.Framework.Extension.Performance;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice
{
    /// <summary>
    /// Draws entry point circle.
    /// </summary>
    public class EntryPointView
        : ViewWithMemoryTracking
        , IPriceTransformationChangedListener
        , IDateTimeTransformationChangedListener
    {
        /// <summary>
        /// Both are read once from resources in the constructor and stay 0 if no resources are
        /// available.
        /// </summary>
        private readonly float _pointRadius;
        private readonly float _yAxisWidth;

        /// <summary>
        /// Whether the last check or draw found the entry price's y pixel inside the view;
        /// InvalidateIfNeeded compares against it to catch the moment the point leaves.
        /// </summary>
        private bool _lastIsYPixelVisible;
        private Paint _negativePaint;
        private IPanelContext _panelContext;
        private Paint _positivePaint;
        private double _price;
        private DateTime? _timeInUtc;
        private TradeSide _tradeSide;

        public EntryPointView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            var resources = ApplicationContext.Instance.Resources;
            if (resources != null)
            {
                _pointRadius = resources.GetDimension(Resource.Dimension.chart_position_entry_point_radius);
                _yAxisWidth = resources.GetDimension(Resource.Dimension.chart_y_axis_zone_width);
            }
        }

        /// <summary>
        /// Fetched from the paint cache on first use and kept; the Buy colour serves as the
        /// positive paint and the Sell colour as the negative one.
        /// </summary>
        private Paint PositivePaint =>
            _positivePaint ?? (_positivePaint = PaintCache.Instance.GetImmutableFillPaint(TradeSide.Buy.ToColor(this)));

        private Paint NegativePaint =>
            _negativePaint ?? (_negativePaint = PaintCache.Instance.GetImmutableFillPaint(TradeSide.Sell.ToColor(this)));

        public double Price
        {
            set
            {
                // Exact double comparison; an unchanged price causes no redraw.
                if (_price == value)
                    return;

                _price = value;
                Invalidate();
            }
        }

        public TradeSide TradeSide
        {
            set
            {
                if (_tradeSide == value)
                    return;

                _tradeSide = value;
                Invalidate();
            }
        }

        public DateTime? TimeInUtc
        {
            set
            {
                if (_timeInUtc == value)
                    return;

                _timeInUtc = value;
                Invalidate();
            }
        }

        [SetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // Setting the same context again does nothing, so its listeners are never
                // registered twice.
                if (ReferenceEquals(_panelContext, value))
                    return;

                // Listeners are removed from the old context before the swap, so it stops calling
                // back into this view.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext?.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, invokeDirectly: true);
                _panelContext?.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, invokeDirectly: true);
                Invalidate();
            }
        }

        public void OnDateTimeTransformationChanged() => InvalidateIfNeeded();

        public void OnYTransformationChanged() => InvalidateIfNeeded();

        private void InvalidateIfNeeded()
        {
            // Null when there is no panel context, in which case nothing is invalidated.
            double? pixelByPrice = _panelContext?.YTransformation.GetPixelByPrice(_price);
            if (pixelByPrice == null)
                return;

            // With Height 400, a pixel of 120 is visible and always redraws; moving to -30 after a
            // visible state redraws once to clear the circle and flips the flag, and further
            // off-screen moves skip the redraw.
            bool isYPixelVisible = pixelByPrice >= 0.0 && pixelByPrice <= Height;
            if (isYPixelVisible || _lastIsYPixelVisible != isYPixelVisible)
            {
                _lastIsYPixelVisible = isYPixelVisible;
                Invalidate();
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null)
                return;

            // The whole drawing pass is wrapped in a system trace measurement.
            using (SystemTrace.Measure())
            {
                IPanelContext panelContext = _panelContext;
                if (panelContext == null || _timeInUtc == null)
                    return;

                IYTransformation yTransformation = panelContext.YTransformation;
                IDateTimeTransformation dateTimeTransformation = panelContext.ChartContext.DateTimeTransformation;
                IDateTimeTransformationCalculator dateTimeTransformationCalculator = panelContext.ChartContext.DateTimeTransformationCalculator;

                var yPixel = (float) yTransformation.GetPixelByPrice(_price);
                // A y pixel of exactly Height counts as off-screen here, as does any negative one.
                if (yPixel >= Height || yPixel < 0)
                    return;

                var xPixel = (float) dateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, _timeInUtc.Value);
                // Keeps the circle out of the y-axis zone on the right: with Width 1080 and axis
                // width 120, any x of 960 or more is skipped.
                if (xPixel >= Width - _yAxisWidth)
                    return;

                canvas.DrawCircle(xPixel, yPixel, _pointRadius, GetPaint());

                // Marks the point visible so the next transformation change that moves it
                // off-screen triggers one more redraw to erase it.
                _lastIsYPixelVisible = true;
            }
        }

        private Paint GetPaint()
        {
            // Buy uses the positive paint; any other side uses the negative one.
            if (_tradeSide != TradeSide.Buy)
                return NegativePaint;

            return PositivePaint;
        }
    }
}
