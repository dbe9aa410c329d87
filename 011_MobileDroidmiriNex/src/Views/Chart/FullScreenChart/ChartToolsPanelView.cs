/*
 * Hosts six chart tool panels (main, order, position, crosshair, drawing and price alerts) in one
 * layout and shows the one the view model selects. CreateBindings gives each child panel its own
 * sub view model. It then binds the view model's selection one way into SelectedToolsPanel. That
 * property's setter passes the new value to UpdateVisibilityOfChildViewModels, which inflates the
 * chosen panel and sets the visibility of all six.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    /// <summary>
    /// The View that provides Visualization of Chart tools panel
    /// </summary>
    [Register("ctrader.ChartToolsPanelView")]
    public class ChartToolsPanelView : BindableView<ChartToolsPanelView, IChartToolsPanelViewModel>
    {
        #region Fields

        /// <summary>
        /// Last selection pushed by the binding. It starts as the enum's default value, so a first
        /// push of that same value is ignored by the setter's guard.
        /// </summary>
        private SelectedToolsPanel _selectedToolsPanel;

        #endregion

        /// <summary>
        /// Used when the view is created from code; no XML attributes are passed to the base view.
        /// </summary>
        public ChartToolsPanelView(Context context) : base(context, null) { }

        /// <summary>
        /// Used by Android layout inflation, which supplies the attributes from XML.
        /// </summary>
        public ChartToolsPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        /// <summary>
        /// Layout inflated by the base view; the six child panels are looked up by id inside it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.ChartToolsPanel;

        [UsedImplicitly]
        public SelectedToolsPanel SelectedToolsPanel
        {
            get => _selectedToolsPanel;
            set
            {
                if (_selectedToolsPanel == value)
                {
                    return;
                }
                _selectedToolsPanel = value;
                // Reached only on a real change, so repeated pushes of the same selection do not
                // re-run inflation or visibility updates.
                this.UpdateVisibilityOfChildViewModels(value);
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<ChartToolsPanelView, IChartToolsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Each child panel receives its own view model taken from the panel view model. The
            // selection binding comes in the next statement.
            bindingSet.BindDataContext(ChartMainToolsPanelView, vm => vm.ChartMainToolsPanelViewModel)
                      .BindDataContext(ChartPositionToolsPanelView, vm => vm.ChartPositionToolsPanelViewModel)
                      .BindDataContext(ChartOrderToolsPanelView, vm => vm.ChartOrderToolsPanelViewModel)
                      .BindDataContext(ChartCrosshairToolsPanelView, vm => vm.ChartCrosshairToolsPanelViewModel)
                      .BindDataContext(ChartDrawingToolsPanelView, vm => vm.ChartDrawingToolsPanelViewModel)
                      .BindDataContext(ChartPriceAlertsToolsPanelView, vm => vm.ChartPriceAlertsToolsPanelViewModel);
            // One way only: the view never writes the selection back to the view model.
            bindingSet.BindOneWay(this, (v, value) => v.SelectedToolsPanel = value, vm => vm.SelectedToolsPanel);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching. Each
        /// returns null when the id is not found in the inflated layout.
        /// </summary>
        public ChartMainToolsPanelView ChartMainToolsPanelView
            => FindViewById<ChartMainToolsPanelView>(Resource.Id.ChartMainToolsPanelView);
        public ChartOrderToolsPanelView ChartOrderToolsPanelView
            => FindViewById<ChartOrderToolsPanelView>(Resource.Id.ChartOrderToolsPanelView);
        public ChartPositionToolsPanelView ChartPositionToolsPanelView
            => FindViewById<ChartPositionToolsPanelView>(Resource.Id.ChartPositionToolsPanelView);
        public ChartCrosshairToolsPanelView ChartCrosshairToolsPanelView
            => FindViewById<ChartCrosshairToolsPanelView>(Resource.Id.ChartCrosshairToolsPanelView);
        public ChartDrawingToolsPanelView ChartDrawingToolsPanelView
            => FindViewById<ChartDrawingToolsPanelView>(Resource.Id.ChartDrawingToolsPanelView);
        public ChartPriceAlertsToolsPanelView ChartPriceAlertsToolsPanelView
            => FindViewById<ChartPriceAlertsToolsPanelView>(Resource.Id.ChartPriceAlertsToolsPanelView);
    }
}
