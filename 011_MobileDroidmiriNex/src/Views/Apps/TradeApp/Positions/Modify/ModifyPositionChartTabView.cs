/*
 * Chart tab of the modify-position screen: it embeds a chart bound to the tab's chart view model
 * and a row of top buttons bound to the tab view model itself.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionChartTabView : TabFragment<ModifyPositionChartTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_chart_tab;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<ModifyPositionChartTabViewModel>, ModifyPositionChartTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
            bindingSet.BindDataContext(EmbeddedChartTopButtonsView, vm => vm);

            // Double-tapping the embedded chart runs ShowFullScreenChartCommand on the tab view
            // model, not on the chart's own view model.
            bindingSet.BindDoubleClick(ChartView, vm => vm.ShowFullScreenChartCommand);
        }

        private Chart.ChartView ChartView => FindViewById<Chart.ChartView>(Resource.Id.modify_position_chart);
        private Chart.EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView => FindViewById<Chart.EmbeddedChartTopButtonsView>(Resource.Id.chart_top_buttons);
    }
}
