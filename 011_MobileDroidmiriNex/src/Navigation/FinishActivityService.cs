/*
 * Closes the current main activity and removes its task from recents, reading the activity from
 * the UI-thread provider and logging what happens; callers must be on the UI thread.
 */
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FinishActivityService : IFinishActivityService
    {
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FinishActivityService));

        public FinishActivityService(IUIThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void FinishLastActivity()
        {
            ThreadAssert.IsUI();
            var mainActivity = _mainActivityProvider.MainActivity;
            // The provider can hold no activity, for example after it was destroyed, so the call
            // then only logs a warning and does nothing.
            if (mainActivity == null)
            {
                _logger.Warn("Cannot finish MainActivity because it is null");
                return;
            }
            _logger.Info("Finishing MainActivity");
            mainActivity.FinishAndRemoveTask();
        }
    }
}
