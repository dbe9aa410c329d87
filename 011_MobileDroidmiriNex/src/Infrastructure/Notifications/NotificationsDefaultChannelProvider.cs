/*
 * Registers one high-importance notification channel, with vibration and the default notification
 * sound, and hands out its id. Registration runs at most once per instance and is skipped below
 * Android 8.0.
 */
using Android.App;
using Android.OS;
using Android.Provider;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
    internal class NotificationsDefaultChannelProvider : INotificationsDefaultChannelProvider
    {
        private const string MirinexDefaultNotificationsChannelId = "mirinex-alerts-notifications-channel";

        /// <summary>
        /// Set before the version check and before the system call, so this instance never retries
        /// registration, even when the first attempt created nothing or threw.
        /// </summary>
        private bool _isRegistered;

        public string GetChannelId()
        {
            // Registering before returning the id means a caller can post to the channel straight
            // away. On Android 8.0+ a channel must exist before a notification is posted to it.
            RegisterNotificationsChannel();
            return MirinexDefaultNotificationsChannelId;
        }

        public void RegisterNotificationsChannel()
        {
            if (_isRegistered)
            {
                return;
            }
            
            _isRegistered = true;
            
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            var channelName = MobileStrings.NotificationsDefaultChannel_Title;
            var description = MobileStrings.NotificationsDefaultChannel_Description;
            var importance = NotificationImportance.High;

            var channel = new NotificationChannel(MirinexDefaultNotificationsChannelId, channelName, importance)
            {
                Description = description
            };
            
            channel.EnableVibration(true);
            channel.SetSound(Settings.System.DefaultNotificationUri, null);

            var notificationManager = (NotificationManager)Application.Context.GetSystemService(Application.NotificationService);
            // When the service lookup returns null, no channel is created and the flag above stays
            // set.
            notificationManager?.CreateNotificationChannel(channel);
        }
    }
}
