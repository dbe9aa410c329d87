/*
 * Switches which chart tool panel is showing for a given SelectedToolsPanel value. GetViewByKind
 * maps the value to its panel, and that panel is asked to inflate on demand. Then, provided all
 * six panels can be found, only the matching one gets the visible state from ToViewState.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    public static class ChartToolsPanelViewExtensions
    {
        public static void UpdateVisibilityOfChildViewModels(this ChartToolsPanelView self, SelectedToolsPanel value)
        {
            // Null-conditional: a value with no matching panel, or a panel not found in the
            // layout, skips inflation.
            self.GetViewByKind(value)?.InflateOnDemand();

            // If any panel lookup returns null, visibility is left unchanged, although the inflate
            // call above has already run.
            if (self.ChartMainToolsPanelView == null ||
                self.ChartOrderToolsPanelView == null ||
                self.ChartPositionToolsPanelView == null ||
                self.ChartCrosshairToolsPanelView == null ||
                self.ChartDrawingToolsPanelView == null ||
                self.ChartPriceAlertsToolsPanelView == null)
            {
                return;
            }
            // For a listed value exactly one of these six comparisons is true. For example, Order
            // gives true only for the order panel, and the other five get the state for false. An
            // unlisted value gives false to all six.
            self.ChartMainToolsPanelView.Visibility = (value == SelectedToolsPanel.Main).ToViewState();
            self.ChartOrderToolsPanelView.Visibility = (value == SelectedToolsPanel.Order).ToViewState();
            self.ChartPositionToolsPanelView.Visibility = (value == SelectedToolsPanel.Position).ToViewState();
            self.ChartCrosshairToolsPanelView.Visibility = (value == SelectedToolsPanel.Crosshair).ToViewState();
            self.ChartDrawingToolsPanelView.Visibility = (value == SelectedToolsPanel.Drawing).ToViewState();
            self.ChartPriceAlertsToolsPanelView.Visibility = (value == SelectedToolsPanel.PriceAlerts).ToViewState();
        }

        /// <summary>
        /// Maps a selection to its panel, typed as IInflateOnDemand. Values not in the switch
        /// return null, which the caller's null-conditional call skips.
        /// </summary>
        private static IInflateOnDemand GetViewByKind(this ChartToolsPanelView self, SelectedToolsPanel selectedToolsPanel)
        {
            switch (selectedToolsPanel)
            {
                case SelectedToolsPanel.Main:
                    return self.ChartMainToolsPanelView;
                case SelectedToolsPanel.Crosshair:
                    return self.ChartCrosshairToolsPanelView;
                case SelectedToolsPanel.Position:
                    return self.ChartPositionToolsPanelView;
                case SelectedToolsPanel.Order:
                    return self.ChartOrderToolsPanelView;
                case SelectedToolsPanel.Drawing:
                    return self.ChartDrawingToolsPanelView;
                case SelectedToolsPanel.PriceAlerts:
                    return self.ChartPriceAlertsToolsPanelView;
                default:
                    return null;
            }
        }
    }
}
