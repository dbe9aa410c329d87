/*
 * Binds a chart crosshair tools panel to its view model: a distance-measure on/off toggle, two
 * readout labels and a button that turns the crosshair off. Child views come from the layout named
 * by LayoutId and are fetched by id when CreateBindings runs. IsDistanceMeasureActive drives which
 * toggle icon shows and whether the readouts show.
 */
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    using System.Linq.Expressions;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;
    using Core.Binding;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.Droid.Infrastructure.Views;
    using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

    /// <summary>
    /// Register exposes the class to Java under this name, so XML layouts can declare the panel by
    /// that tag.
    /// </summary>
    [Register("ctrader.ChartCrosshairToolsPanelView")]
    public sealed class ChartCrosshairToolsPanelView
        : BindableView<ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel>
    {
        public ChartCrosshairToolsPanelView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from XML, so it passes the
        /// attributes on to the base.
        /// </summary>
        public ChartCrosshairToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.AboveNormal;

        protected override int LayoutId => Resource.Layout.ChartCrosshairToolsPanelView;

        /// <summary>
        /// Each of these properties calls FindViewById on every access and caches nothing, so it
        /// returns null until the layout is inflated.
        /// </summary>
        private ImageView DistanceMeasureOnImageView => FindViewById<ImageView>(Resource.Id.DistanceMeasureOnImageView);

        private ImageView DistanceMeasureOffImageView => FindViewById<ImageView>(Resource.Id.DistanceMeasureOffImageView);

        private TextView DistanceMeasurePriceLabel => FindViewById<TextView>(Resource.Id.DistanceMeasurePriceLabel);

        private TextView DistanceMeasureTimeFrameLabel => FindViewById<TextView>(Resource.Id.DistanceMeasureTimeFrameLabel);

        private ImageView CrosshairOffImageView => FindViewById<ImageView>(Resource.Id.CrosshairOffImageView);

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ChartCrosshairToolsPanelView, IChartCrosshairToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The on icon uses inverted visibility and the off icon below uses normal visibility
            // on the same flag, so exactly one of the two shows at a time.
            bindingSet.BindClickAndEnability(
                    DistanceMeasureOnImageView,
                    vm => vm.TurnOnDistanceMeasureCommand)
                .BindInvertedVisibility(
                    DistanceMeasureOnImageView,
                    vm => vm.IsDistanceMeasureActive);

            bindingSet.BindClickAndEnability(
                    DistanceMeasureOffImageView,
                    vm => vm.TurnOffDistanceMeasureCommand)
                .BindVisibility(
                    DistanceMeasureOffImageView,
                    vm => vm.IsDistanceMeasureActive);

            // The period and price readouts are visible only while measuring is active, so their
            // text can stay stale while they are hidden.
            bindingSet.BindText(
                    DistanceMeasureTimeFrameLabel,
                    vm => vm.PeriodDistanceString)
                .BindVisibility(
                    DistanceMeasureTimeFrameLabel,
                    vm => vm.IsDistanceMeasureActive);

            bindingSet.BindText(
                    DistanceMeasurePriceLabel,
                    vm => vm.PipsOrPointsString)
                .BindVisibility(
                    DistanceMeasurePriceLabel,
                    vm => vm.IsDistanceMeasureActive);

            // This button uses the ignore-quick-click variant, unlike the other buttons here.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(
                CrosshairOffImageView,
                vm => vm.TurnOffCommand);
        }
    }
}
