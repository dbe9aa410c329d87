/*
 * Provides a Task<bool> that completes once the watchlist shows the tutorial symbol. The
 * constructor starts the work. On the main-thread dispatcher it resolves the configured symbol and
 * completes with false if none comes back. Otherwise it stores the name and queues Wait on the UI
 * dispatcher. Wait scrolls the list to the top, compares symbolNameTextView's text with the name,
 * and either completes with true or queues itself again at low priority. It keeps polling until a
 * match or until the shared token cancels the queued call. Nothing here completes the task on
 * cancellation.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Common.Domain.Tutorial;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Services.Navigation.BackStack;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public class WaitForWatchlistReadyForTutorialService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WaitForWatchlistReadyForTutorialService));

        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IPublicCancellationToken _publicCancellationToken;
        /// <summary>
        /// Created once and completed at most once, with false when there is no symbol or true on a
        /// match.
        /// </summary>
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private string _symbolForTutorial;

        public WaitForWatchlistReadyForTutorialService(IBackStackViewsManagerAdapter fragmentManagerAdapter, IUIThreadDispatcher uiThreadDispatcher, IPublicCancellationToken publicCancellationToken)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
            _publicCancellationToken = publicCancellationToken;
            _taskCompletionSource = new TaskCompletionSource<bool>();

            // Called from the constructor, so the work is already running when Task is first read.
            GetSymbolForTutorial();
        }

        public Task<bool> Task => _taskCompletionSource.Task;

        private void GetSymbolForTutorial()
        {
            var mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            mainThreadDispatcher.ExecuteAsync(async () =>
            {
                var symbolForTutorialFromConfigurationProvider = Resolver.Instance.Resolve<ISymbolForTutorialFromConfigurationProvider>();
                // A null result ends the wait with false instead of starting to poll.
                var symbol = await symbolForTutorialFromConfigurationProvider.Get(_publicCancellationToken).HandleCancellationForNullable();
                if (symbol == null)
                {
                    _taskCompletionSource.SetResult(false);
                    return;
                }

                _symbolForTutorial = symbol.Name;

                // Polling moves to the UI dispatcher because Wait scrolls and reads views.
                _uiThreadDispatcher.ExecuteAsync(Wait, DispatcherPriority.Normal, _publicCancellationToken);
            }, DispatcherPriority.Normal, _publicCancellationToken);
        }

        private void ScrollToTop()
        {
            // Puts item 0 flush at the top. This is skipped when the list is missing or its layout
            // manager isn't a LinearLayoutManager.
            var recyclerView = _fragmentManagerAdapter.FindViewById<DecoratedRecyclerView>(Resource.Id.watchlistRecyclerView);
            (recyclerView?.GetLayoutManager() as LinearLayoutManager)?.ScrollToPositionWithOffset(0, 0);
        }

        private void Wait()
        {
            // Repeated on every attempt, so any scroll since the last check is undone before the
            // text is compared.
            ScrollToTop();

            var symbolNameTextView = _fragmentManagerAdapter.FindViewById<TextView>(Resource.Id.symbolNameTextView);
            var text = symbolNameTextView?.Text;
            _logger.Info($"Text of symbolNameTextView is {text}, symbolForTutorial is {_symbolForTutorial}");

            // An ordinal, case-sensitive string match. A missing view gives null text, which never
            // equals a non-null symbol name.
            if (text == _symbolForTutorial)
            {
                _taskCompletionSource.SetResult(true);
                return;
            }

            DispatchWait();
        }

        private void DispatchWait()
        {
            _logger.Info($"Dispatch waiting for watchlist ready. SymbolForTutorial is {_symbolForTutorial}");

            // Low priority lets other queued UI work, such as layout, run between checks. The
            // token drops the queued call once it is cancelled.
            _uiThreadDispatcher.ExecuteAsync(Wait, DispatcherPriority.Low, _publicCancellationToken);
        }
    }
}
