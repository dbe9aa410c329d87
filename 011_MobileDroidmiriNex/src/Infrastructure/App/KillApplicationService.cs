/*
 * Ends the app on demand. On the UI thread it asks the finish service to close the last activity,
 * writes a log entry, then kills the current process using its own process id.
 */
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class KillApplicationService : IKillApplicationService
    {
        private readonly IFinishActivityService _finishActivityService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KillApplicationService));
        
        public KillApplicationService(IFinishActivityService finishActivityService)
        {
            _finishActivityService = finishActivityService;
        }

        public void KillApplication()
        {
            // Checks that the caller is on the UI thread, which is where the activity is finished.
            ThreadAssert.IsUI();
            _finishActivityService.FinishLastActivity();
            _logger.Info("Application is being killed manually");

            // Killing the process ends the app at once, so no code after this line runs.
            Process.KillProcess(Process.MyPid());
        }
    }
}
