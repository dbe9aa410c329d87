/*
 * Creates one child view for each level wrapper view model in a layered items control, choosing
 * the view by the wrapper's runtime type. Target levels get a combined line-and-details view,
 * pivot levels get a pivot-styled line view, and every other wrapper gets a plain line view. Each
 * created view receives its wrapper as its DataContext, so the child's own bindings do the rest.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    /// <summary>
    /// The Register attribute fixes the Java-side class name, which lets layout XML refer to this
    /// view by that name.
    /// </summary>
    [global::Android.Runtime.Register("mirinex.ChartTradingCentralTargetLevelCollectionView")]
    public class ChartTradingCentralTargetLevelCollectionView : LayeredItemsControl<TradingCentralLevelWrapperViewModel>
    {
        public ChartTradingCentralTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override View CreateViewByViewModel(TradingCentralLevelWrapperViewModel wrapperViewModel)
        {
            if (wrapperViewModel is TradingCentralTargetLevelWrapperViewModel tradingCentralTargetLevelViewModel)
            {
                return new TradingCentralTargetLevelView(Context)
                {
                    DataContext = tradingCentralTargetLevelViewModel
                };
            }

            // The type checks run in order, and a wrapper that matches neither check falls through
            // to the plain line view below.
            if (wrapperViewModel is TradingCentralPivotLevelWrapperViewModel pivotLevelViewModel)
            {
                return new TradingCentralPivotTradingCentralLineLevelView(Context)
                {
                    DataContext = pivotLevelViewModel
                };
            }
            
            return new TradingCentralTradingCentralLineLevelView(Context)
            {
                DataContext = wrapperViewModel
            };
        }
    }
}
