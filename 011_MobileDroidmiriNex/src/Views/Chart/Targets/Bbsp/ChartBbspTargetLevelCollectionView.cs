/*
 * Shows BBSP level view models as a layered collection and chooses, per item, between a detailed
 * level view and a plain line view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    [Register("ctrader.ChartBbspTargetLevelCollectionView")]
    public class ChartBbspTargetLevelCollectionView : LayeredItemsControl<IBbspLevelViewModel>
    {
        public ChartBbspTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            
        }

        /// <summary>
        /// Only a non-null Title picks BbspDetailedLevelView. A null view model or a null title
        /// falls through to BbspLineLevelView, which gets that view model, possibly null, as
        /// DataContext.
        /// </summary>
        protected override View CreateViewByViewModel(IBbspLevelViewModel viewModel)
        {
            if (viewModel?.Title != null)
            {
                return new BbspDetailedLevelView(Context) { DataContext = viewModel };
            }

            return new BbspLineLevelView(Context) { DataContext = viewModel };
        }
    }
}
