/*
 * Scrolls the current screen so a tutorial step's target can be seen. For Top_Bars and
 * PendingOrders it jumps a list to position 0 at once. Chart and Watchlist_BuyAndSell await the
 * nested-scroll helper, which retries until the scroll view sits at the target child. Each check
 * tests a different step value, so at most one of the three actions runs for a given step. The
 * awaited ones share the caller's cancellation token.
 */
using Android.Views;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Tutorial;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Services.Navigation.BackStack;
using System;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public class ScrollIfNeededService
    {
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly ScrollToNestedScrollViewItemService _scrollToNestedScrollViewItemService;

        public ScrollIfNeededService(IBackStackViewsManagerAdapter fragmentManagerAdapter, IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            // The helper stores per-call state in fields, so one ScrollIfNeeded should finish
            // before another starts on this instance.
            _scrollToNestedScrollViewItemService = new ScrollToNestedScrollViewItemService(fragmentManagerAdapter, uiThreadDispatcher);
        }

        public async Task ScrollIfNeeded(TutorialStep step, IPublicCancellationToken publicCancellationToken)
        {
            // Runs at once and isn't awaited. It acts only if the view is found right now, and
            // otherwise does nothing.
            ScrollToTopItemIfNeeded(step);
            await ScrollToChartIfNeeded(step, publicCancellationToken);
            await ScrollToSymbolOverviewTopIfNeeded(step, publicCancellationToken);
        }

        private void ScrollToTopItemIfNeeded(TutorialStep step)
        {
            if (step == TutorialStep.Top_Bars)
            {
                SafeExecuteForView<DecoratedRecyclerView>(Resource.Id.watchlistRecyclerView,
                    (view) => { view.ScrollToPositionForced(0); });
            }
            else if (step == TutorialStep.PendingOrders)
            {
                // The details container is looked up as a DecoratedRecyclerView and forced back to
                // its first position.
                SafeExecuteForView<DecoratedRecyclerView>(Resource.Id.instrumentDetailsContainer,
                    (view) => { view.ScrollToPositionForced(0); });
            }
        }

        /// <summary>
        /// Completes at once for any step other than Chart.
        /// </summary>
        private async Task ScrollToChartIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
        {
            if (step != TutorialStep.Chart)
            {
                return;
            }

            // Awaited until the scroll offset equals the chart container's top, or until the token
            // cancels the retries.
            await _scrollToNestedScrollViewItemService.ScrollToItem(Resource.Id.itemsNestedScrollView, Resource.Id.chartContainer, cancellationToken);
        }

        private async Task ScrollToSymbolOverviewTopIfNeeded(TutorialStep step, IPublicCancellationToken cancellationToken)
        {
            if (step != TutorialStep.Watchlist_BuyAndSell)
            {
                return;
            }

            // The same wait as for the chart, but aimed at the symbol overview container.
            await _scrollToNestedScrollViewItemService.ScrollToItem(Resource.Id.itemsNestedScrollView, Resource.Id.symbolOverviewContainer, cancellationToken);
        }

        /// <summary>
        /// Runs the action only when the view exists under the prospective top. A missing view is
        /// skipped with no error.
        /// </summary>
        private void SafeExecuteForView<T>(int resourceId, Action<T> action) where T : View
        {
            var view = _fragmentManagerAdapter.FindViewById<T>(resourceId);
            if (view != null)
            {
                action.Raise(view);
            }
        }
    }
}
