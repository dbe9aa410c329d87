/*
 * Builds the tool strip shown for a chart position from the v_chart_position_tools_panel layout,
 * with edit, double, reverse, share and close icons. Four of them are bound through
 * BindClickAndEnabilityIgnoreQuickClick to one command each on IChartPositionToolsPanelViewModel.
 * The close icon is bound differently: single taps and double taps go to two separate commands. As
 * in the order panel, share visibility follows IsShareVisible.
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
    [Register("ctrader.ChartPositionToolsPanelView")]
    public sealed class ChartPositionToolsPanelView : BindableView<ChartPositionToolsPanelView,IChartPositionToolsPanelViewModel>
    {
        public ChartPositionToolsPanelView(Context context)
            : base(context, null) { }

        public ChartPositionToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet) { }

        public override InflatePriority InflatePriority => InflatePriority.First;

        protected override int LayoutId => Resource.Layout.v_chart_position_tools_panel;

        private ImageView EditPositionImageView => FindViewById<ImageView>(Resource.Id.id_edit);
        private ImageView DoublePositionImageView => FindViewById<ImageView>(Resource.Id.id_double);
        private ImageView ReversePositionImageView => FindViewById<ImageView>(Resource.Id.id_reverse);
        private ImageView SharePositionImageView => FindViewById<ImageView>(Resource.Id.id_share);
        private ImageView ClosePositionImageView => FindViewById<ImageView>(Resource.Id.id_close);

        protected override void CreateBindings(BindingDescriptionSet<ChartPositionToolsPanelView, IChartPositionToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Edit, double and reverse each take both their click handling and their enabled state
            // from one command.
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(EditPositionImageView, vm => vm.EditCommand);
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(DoublePositionImageView, vm => vm.DoubleCommand);
            bindingSet.BindClickAndEnabilityIgnoreQuickClick(ReversePositionImageView, vm => vm.ReverseCommand);

            bindingSet
                .BindClickAndEnabilityIgnoreQuickClick(SharePositionImageView, vm => vm.ShareCommand)
                .BindVisibility(SharePositionImageView, vm => vm.IsShareVisible);

            // Close is the one icon bound with BindSingleClickAndEnability plus BindDoubleClick. A
            // single tap goes to CloseSingleTapCommand, which also sets whether the icon is
            // enabled, and a double tap goes to CloseDoubleTapCommand.
            bindingSet.BindSingleClickAndEnability(ClosePositionImageView, vm => vm.CloseSingleTapCommand).BindDoubleClick(ClosePositionImageView, vm => vm.CloseDoubleTapCommand);
        }
    }
}
