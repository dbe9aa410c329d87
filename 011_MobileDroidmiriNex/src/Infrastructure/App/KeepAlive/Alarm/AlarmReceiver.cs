/*
 * Receives the app's alarm broadcasts and passes each intent to the IAlarmHandler resolved from
 * the container.
 */
using System.Threading;
using Android.Content;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    /// <summary>
    /// Because the receiver is not exported, other apps cannot send broadcasts to it.
    /// </summary>
    [BroadcastReceiver(Exported = false)]
    public class AlarmReceiver : BroadcastReceiver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AlarmReceiver");

        public override void OnReceive(Context context, Intent intent)
        {
            _logger.Info("OnReceive");

            // Handling is deferred until the resolver is initialized and then runs on the main
            // thread, with no cancellation.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(
                () =>
                {
                    var handler = Resolver.Instance.Resolve<IAlarmHandler>();
                    handler.Handle(intent);
                },
                CancellationToken.None);
        }
    }
}
