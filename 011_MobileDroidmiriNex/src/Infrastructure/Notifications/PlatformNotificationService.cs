/*
 * Builds and posts a local Android notification from an IPlatformNotification. Each tap target
 * becomes a one-shot pending intent that reopens the app's launch activity, with the link as
 * intent data. The channel id comes from the default channel provider, which also registers the
 * channel on first use. An optional image is downloaded and decoded into a bitmap. The text and
 * image are drawn in two custom RemoteViews layouts, one collapsed and one expanded, and those
 * layouts hide the subtitle and image views when they have no value.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Connection.Http;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Notifications;
using NotificationManager = AndroidX.Core.App.NotificationManagerCompat;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
    public class PlatformNotificationService : IPlatformNotificationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlatformNotificationService));
        private readonly IDownloadService _downloadService;
        private readonly INotificationIdGenerator _notificationIdGenerator;
        private readonly INotificationsDefaultChannelProvider _notificationsDefaultChannelProvider;

        public PlatformNotificationService(INotificationsDefaultChannelProvider notificationsDefaultChannelProvider, INotificationIdGenerator notificationIdGenerator,
            IDownloadService downloadService)
        {
            _notificationsDefaultChannelProvider = notificationsDefaultChannelProvider;
            _notificationIdGenerator = notificationIdGenerator;
            _downloadService = downloadService;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or see its outcome. The whole body
        /// sits inside the try, so exceptions raised in it, including those after the image
        /// download resumes, are logged instead of escaping.
        /// </summary>
        public async void Show(IPlatformNotification notification)
        {
            try
            {
                _logger.Info($"Show {notification}");

                var context = Application.Context;
                // One id is shared by the Notify call and by every pending intent built for this
                // notification, where it is set as both the intent action and the "notificationId"
                // extra. This ties a tap on the body or on an action back to this notification.
                var notificationId = _notificationIdGenerator.GenerateNotificationId();
                var resultPendingIntent = CreateIntent(context, Uri.Parse(notification.DefaultLink), notificationId);
                var channelId = _notificationsDefaultChannelProvider.GetChannelId();
                var iconId = GetNotificationIconId();
                
                // AutoCancel dismisses the notification when it is tapped. SetWhen(0) passes a
                // timestamp of zero instead of the current time. PriorityMax only affects Android
                // versions before 8.0; on 8.0+ the channel's High importance applies.
                var builder = new NotificationCompat.Builder(context, channelId)
                    .SetAutoCancel(true)
                    .SetContentIntent(resultPendingIntent)
                    .SetContentTitle(notification.Title)
                    .SetContentText(notification.Body)
                    .SetVisibility(NotificationCompat.VisibilityPublic)
                    .SetSmallIcon(iconId)
                    .SetColor(Resource.Color.colorPrimary.ColorFromResourceId())
                    .SetPriority(NotificationCompat.PriorityMax)
                    .SetWhen(0);

                // An action is added only when its title has characters. Its link is parsed
                // without any check of its own.
                if (notification.FirstActionTitle.HasChars())
                {
                    var actionOnePendingIntent = CreateIntent(context, Uri.Parse(notification.FirstActionLink), notificationId);
                    builder.AddAction(iconId, notification.FirstActionTitle, actionOnePendingIntent);
                }

                if (notification.SecondActionTitle.HasChars())
                {
                    var actionTwoPendingIntent = CreateIntent(context, Uri.Parse(notification.SecondActionLink), notificationId);
                    builder.AddAction(iconId, notification.SecondActionTitle, actionTwoPendingIntent);
                }

                if (notification.IsVibrationRequired)
                {
                    // Android reads this pattern as alternating off and on durations in
                    // milliseconds: wait 500 ms, then vibrate for 500 ms.
                    builder.SetVibrate(new long[] {500, 500});
                }

                // On Android 8.0+ the channel's own sound and vibration settings take precedence
                // over these builder calls.
                if (notification.IsSoundRequired)
                {
                    builder.SetSound(Settings.System.DefaultNotificationUri);
                }

                // The bitmap is disposed when Show returns, after Build and Notify have used it. A
                // null bitmap leads both layouts to hide their image view.
                using var bitmap = await PrepareNotificationImage(notification);
                SetCustomImageNotificationStyle(builder, notification.Title, notification.Subtitle, notification.Body, bitmap);

                var notificationBuilder = builder.Build();

                // Posting with a fresh id adds a new notification each time instead of replacing
                // an earlier one.
                NotificationManager.From(Application.Context).Notify(notificationId, notificationBuilder);
            }
            catch (System.Exception exception)
            {
                _logger.Error(exception, $"Warning: could not show a local notification {notification}.");
                _logger.Info("For QA: Please, re-open this task: https://issues.example/issue/CTXM-4576");
            }
        }

        private static int GetNotificationIconId()
        {
            // The icon is looked up by name at run time. The generated resource constant is used
            // only when Resources is null.
            return Application.Context.Resources?.GetIdentifier("ic_notification_white_24dp", "drawable", Application.Context.PackageName) ?? Resource.Drawable.ic_notification_white_24dp;
        }

        /// <summary>
        /// Returns null when there is no image URL or the download returns no bytes. Otherwise it
        /// decodes with default options, and BitmapFactory also returns null for bytes it cannot
        /// decode.
        /// </summary>
        private async Task<Android.Graphics.Bitmap?> PrepareNotificationImage(IPlatformNotification notification)
        {
            if (notification.ImageUrl == null)
            {
                return null;
            }

            var imageByteArray = await _downloadService.DownloadAsByteArrayAsync(notification.ImageUrl, PublicCancellationToken.None);
            if (imageByteArray == null)
            {
                return null;
            }

            using var options = new BitmapFactory.Options();
            return await BitmapFactory.DecodeByteArrayAsync(imageByteArray, 0, imageByteArray.Length, options);
        }

        /// <summary>
        /// DecoratedCustomViewStyle lets the system still draw its header, small icon and action
        /// buttons around the custom content. The collapsed and expanded views show the same data
        /// through different layouts and view ids.
        /// </summary>
        private static void SetCustomImageNotificationStyle(NotificationCompat.Builder builder, string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var notificationLayout = PrepareCollapsedNotificationLayout(title, subtitle, body, bitmap);
            var notificationLayoutExpanded = PrepareExtendedNotificationLayout(title, subtitle, body, bitmap);

            builder.SetStyle(new NotificationCompat.DecoratedCustomViewStyle())
                .SetCustomContentView(notificationLayout)
                .SetCustomBigContentView(notificationLayoutExpanded);
        }

        private static RemoteViews PrepareCollapsedNotificationLayout(string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var packageName = Application.Context.PackageName;
            var notificationLayout = new RemoteViews(packageName, Resource.Layout.layout_custom_notification);

            notificationLayout.SetTextViewText(Resource.Id.textViewTitle, title);
            notificationLayout.SetTextViewText(Resource.Id.textViewBody, body);
            PrepareSubtitleTextView(notificationLayout, Resource.Id.textViewSubtitle, subtitle);
            PrepareImageView(notificationLayout, Resource.Id.notificationImageView, bitmap);

            return notificationLayout;
        }

        private static RemoteViews PrepareExtendedNotificationLayout(string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var packageName = Application.Context.PackageName;
            var notificationLayoutExpanded = new RemoteViews(packageName, Resource.Layout.layout_custom_notification_expanded);

            notificationLayoutExpanded.SetTextViewText(Resource.Id.textViewTitleExpanded, title);
            notificationLayoutExpanded.SetTextViewText(Resource.Id.textViewBodyExpanded, body);
            PrepareSubtitleTextView(notificationLayoutExpanded, Resource.Id.textViewSubtitleExpanded, subtitle);
            PrepareImageView(notificationLayoutExpanded, Resource.Id.notificationImageViewExpanded, bitmap);

            return notificationLayoutExpanded;
        }

        /// <summary>
        /// A null subtitle hides the view as Gone, so it takes up no space. An empty string is
        /// still shown, as a visible empty line.
        /// </summary>
        private static void PrepareSubtitleTextView(RemoteViews notificationLayout, int textViewId, string? subtitle)
        {
            if (subtitle == null)
            {
                notificationLayout.SetViewVisibility(textViewId, ViewStates.Gone);
                return;
            }

            notificationLayout.SetTextViewText(textViewId, subtitle);
            notificationLayout.SetViewVisibility(textViewId, ViewStates.Visible);
        }

        /// <summary>
        /// Visibility is set in both branches, so the result does not depend on the visibility
        /// declared in the layout file.
        /// </summary>
        private static void PrepareImageView(RemoteViews notificationLayout, int imageViewId, Bitmap? bitmap)
        {
            if (bitmap == null)
            {
                notificationLayout.SetViewVisibility(imageViewId, ViewStates.Gone);
                return;
            }

            notificationLayout.SetImageViewBitmap(imageViewId, bitmap);
            notificationLayout.SetViewVisibility(imageViewId, ViewStates.Visible);
        }

        /// <summary>
        /// Returns null only when the package name is null. Request code 0 is shared by every call,
        /// but the data URI and the notification-id action make intents from different links and
        /// notifications differ by Intent equality. That way one PendingIntent is not reused for
        /// another. OneShot lets each intent fire only once.
        /// </summary>
        private static PendingIntent? CreateIntent(Context context, Uri uri, int notificationId)
        {
            if (context.PackageName == null)
            {
                return null;
            }

            var notificationIntent = Application.Context.PackageManager?
                .GetLaunchIntentForPackage(context.PackageName)?
                .SetData(uri)
                .SetAction(notificationId.ToString())
                .PutExtra("notificationId", notificationId);

            var result = PendingIntent.GetActivity(context, 0, notificationIntent, PendingIntentFlags.OneShot.WithImmutableFlag());
            _logger.Info($"PendingIntent is NULL = {result == null}");

            return result;
        }
    }
}
