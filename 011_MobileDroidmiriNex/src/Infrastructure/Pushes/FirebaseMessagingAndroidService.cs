/*
 * An Android service that receives Firebase Cloud Messaging callbacks and forwards them into the
 * application. It resolves PushReceiver for incoming messages and PushTokenRefreshEventSource for
 * token changes from RootResolver.Instance on each call.
 */
using Android.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Firebase.Messaging;
using Common.Domain.Application;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    /// <summary>
    /// Not exported, so only the app itself can bind to it; the intent filter is what makes the
    /// messaging library deliver events to it.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebaseMessagingAndroidService : FirebaseMessagingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FirebaseMessagingAndroidService");

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            _logger.Info("OnMessageReceived");
            RootResolver.Instance.Resolve<PushReceiver>().OnMessageReceived(message);
        }

        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);
            _logger.Info("Token is updated");

            // The new token string is not passed on: listeners are only told that a refresh
            // occurred.
            RootResolver.Instance.Resolve<PushTokenRefreshEventSource>().OnTokenRefresh();
        }
    }
}
