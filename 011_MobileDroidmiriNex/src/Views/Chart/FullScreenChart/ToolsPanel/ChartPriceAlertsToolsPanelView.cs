/*
 * Shows the action row for a chart price alert. The duplicate, edit and remove icons each run the
 * matching view-model command when clicked, and the edit icon's selected state follows
 * IsEditButtonSelected. Each icon is looked up by id in the inflated layout every time it is
 * accessed.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Gives the class the Java-side name Android uses to create this view.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.ChartPriceAlertsToolsPanelView")]
    public sealed class ChartPriceAlertsToolsPanelView : BindableView<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel>
    {
        public ChartPriceAlertsToolsPanelView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from XML.
        /// </summary>
        public ChartPriceAlertsToolsPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Secondary;

        protected override int LayoutId => Resource.Layout.cTrader__Fragments__Charts__ChartPriceAlertsToolsPanelView;

        protected override void CreateBindings(global::Core.Binding.BindingContext.BindingDescriptionSet<ChartPriceAlertsToolsPanelView, IChartPriceAlertsToolsPanelViewModel> set)
        {
            base.CreateBindings(set);

            set.BindClick(DuplicateImageView, vm => vm.DuplicateCommand)
                .BindClick(EditImageView, vm => vm.EditCommand)
                .BindClick(RemoveImageView, vm => vm.RemoveCommand)
                .BindOneWay(EditImageView, (v, value) => v.Selected = value, vm => vm.IsEditButtonSelected)
                ;
        }

        private ImageView DuplicateImageView => FindViewById<ImageView>(Resource.Id.cTrader__Fragments__Chart__ToolsPanel__PriceAlerts__Details__Actions__Duplicate);

        private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.cTrader__Fragments__Chart__ToolsPanel__PriceAlerts__Details__Actions__Edit);

        private ImageView RemoveImageView => FindViewById<ImageView>(Resource.Id.cTrader__Fragments__Chart__ToolsPanel__PriceAlerts__Details__Actions__Remove);
    }
}
