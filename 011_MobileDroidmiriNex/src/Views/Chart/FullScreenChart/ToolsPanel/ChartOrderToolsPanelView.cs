/*
 * Builds the tool strip shown for a chart order from the v_chart_ordert_tools_panel layout, with
 * edit, share and cancel icons. Each icon is bound through BindClickAndEnabilityIgnoreQuickClick
 * to its command on IChartOrderToolsPanelViewModel. Only the share icon also depends on a flag
 * that controls whether it is shown.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Core.Binding.BindingContext;
using Android.Runtime;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    [Register("ctrader.ChartOrderToolsPanelView")]
    public sealed class ChartOrderToolsPanelView : BindableView<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel>
    {
        /// <summary>
        /// Two explicit constructors: a one-argument form for creating the view in code, and the
        /// (Context, IAttributeSet) form for inflating it from XML.
        /// </summary>
        public ChartOrderToolsPanelView(Context context)
            : base(context, null) { }

        public ChartOrderToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet) { }

        public override InflatePriority InflatePriority => InflatePriority.First;

        protected override int LayoutId => Resource.Layout.v_chart_ordert_tools_panel;

        private ImageView EditOrderImageView => FindViewById<ImageView>(Resource.Id.id_edit);
        private ImageView ShareOrderImageView => FindViewById<ImageView>(Resource.Id.id_share);
        private ImageView CancelOrderImageView => FindViewById<ImageView>(Resource.Id.id_cancel);

        protected override void CreateBindings(BindingDescriptionSet<ChartOrderToolsPanelView, IChartOrderToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(EditOrderImageView, vm => vm.EditCommand);

            // Share is bound to ShareCommand like the other icons, and its visibility also follows
            // IsShareVisible, so it can be hidden whatever the state of the command.
            bindingSet
                .BindClickAndEnabilityIgnoreQuickClick(ShareOrderImageView, vm => vm.ShareCommand)
                .BindVisibility(ShareOrderImageView, vm => vm.IsShareVisible);

            bindingSet.BindClickAndEnabilityIgnoreQuickClick(CancelOrderImageView, vm => vm.CancelCommand);
        }
    }
}
