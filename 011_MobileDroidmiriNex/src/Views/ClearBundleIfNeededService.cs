/*
 * Decides on the UI thread whether a saved-state bundle must be emptied before it is used. The
 * answer depends on whether the main activity has finished activating, which the async
 * initialization waits for and records in a flag. It also depends on whether the UI back stack has
 * any entries. Until initialization completes, every non-null bundle is cleared.
 */
using System.Threading.Tasks;
using Android.OS;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views
{
    public class ClearBundleIfNeededService : AsyncInitializationObject, IClearBundleIfNeededService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ClearBundleIfNeededService));

        private readonly IMainActivityUIThreadApplicationState _mainActivityUIApplicationState;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        /// <summary>
        /// Set only after InitializeAsync sees activation complete, and read by ClearIfNeeded.
        /// </summary>
        private bool _mainActivityActivated;

        public ClearBundleIfNeededService(
            IMainActivityUIThreadApplicationState mainActivityUIApplicationState,
            IUIThreadBackStack uiThreadBackStack)
        {
            _mainActivityUIApplicationState = mainActivityUIApplicationState;
            _uiThreadBackStack = uiThreadBackStack;
        }

        /// <summary>
        /// Returns true only when it cleared the bundle. With activation done and an empty back
        /// stack, the bundle is cleared and true comes back. A non-empty back stack leaves it
        /// untouched and returns false, and a null bundle also returns false.
        /// </summary>
        public bool ClearIfNeeded(Bundle? bundle)
        {
            ThreadAssert.IsUI();

            if (bundle == null)
                return false;

            if (!_mainActivityActivated)
            {
                _logger.Info("Clear bundle because MainActivity is not activated yet");
                bundle.Clear();
                return true;
            }

            if (_uiThreadBackStack.BackStack.IsEmpty())
            {
                _logger.Info("Clear bundle because BackStack is empty");
                bundle.Clear();
                return true;
            }

            return false;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            // The flag below is set only once this await returns.
            await _mainActivityUIApplicationState.Activation.ContinueInBackgroundWhenCancelled(cancellationToken);

            _mainActivityActivated = true;
        }
    }
}
