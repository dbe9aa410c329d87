/*
 * Turns each chart price item view model into its matching Android view for a layered items
 * control. Price alerts, positions and pending orders each get their own view type, with the view
 * model set as its DataContext, and any other view model type throws.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.PriceAlerts;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;

// ReSharper disable ClassCannotBeInstantiated
// ReSharper disable UnusedMember.Local
namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    [Register("mirinex.ChartPriceScrollableCollectionView")]
    public class ChartPriceScrollableCollectionView : LayeredItemsControl<IChartPriceScrollableViewModel>
    {
        public ChartPriceScrollableCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Arms are tried top to bottom, so a view model that implements several of these
        /// interfaces gets the first matching view. For example, one that is both an alert and a
        /// position becomes a PriceAlertView.
        /// </summary>
        protected override View CreateViewByViewModel(IChartPriceScrollableViewModel viewModel)
        {
            return viewModel switch
            {
                IChartPriceAlertViewModel chartPriceAlertViewModel => new PriceAlertView(Context) { DataContext = chartPriceAlertViewModel },
                IChartPositionViewModel chartPositionViewModel => new ChartPositionView(Context) { DataContext = chartPositionViewModel },
                IChartPendingOrderViewModel chartPendingOrderViewModel => new ChartPendingOrderView(Context) { DataContext = chartPendingOrderViewModel },
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
