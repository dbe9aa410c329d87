using Android.Content;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    /// <summary>
    /// Base of the views that draw one indicator line over its panel; it redraws whenever the panel's
    /// price-to-pixel mapping changes (scroll, zoom, auto scale).
    /// </summary>
    public abstract class LineViewBase : ViewWithLogs, IPriceTransformationChangedListener
    {
        protected LineViewBase(Context context, IIndicatorLineViewModel indicatorLineViewModel) : base(context)
        {
            IndicatorLineViewModel = indicatorLineViewModel;
        }

        public IIndicatorLineViewModel IndicatorLineViewModel { get; }

        protected IPanelContext PanelContext => IndicatorLineViewModel.PanelContext;

        protected IChartContext ChartContext => PanelContext.ChartContext;

        public void OnYTransformationChanged() => Invalidate();

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            PanelContext.PriceTransformationChangedEvent.AddListener(this, true);
        }

        protected override void OnDetachedFromWindow()
        {
            PanelContext.PriceTransformationChangedEvent.RemoveListener(this);
            base.OnDetachedFromWindow();
        }
    }
}
