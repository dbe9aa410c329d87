/*
 * Registers a non-exported receiver for the boot-completed broadcast. When it receives the
 * broadcast it only writes an info log entry and does nothing else.
 */
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new []{Intent.ActionBootCompleted})]
    public class BootReceiver : BroadcastReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BootReceiver));

        public override void OnReceive(Context context, Intent intent)
        {
            _logger.Info("OnReceive");
        }
    }
}
