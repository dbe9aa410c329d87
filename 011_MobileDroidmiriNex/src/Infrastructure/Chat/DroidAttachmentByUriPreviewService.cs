/*
 * Opens an attachment URI in whichever installed app the user picks. The string is parsed and
 * wrapped in a view intent that carries the detected MIME type and a read grant. That intent is
 * wrapped again in a system chooser and started from the application context. The returned task is
 * already complete once the activity has been requested, so callers cannot await the viewer
 * itself.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Common.Domain.Chat.Attachments;
using System.Threading.Tasks;
using Mobile.Droid.miriNex.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidAttachmentByUriPreviewService : IAttachmentPreviewService
    {
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;

        public DroidAttachmentByUriPreviewService(IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
        }

        public Task PreviewAsync(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            var intent = CreateIntent(parsedUri);
            var chooserIntent = CreateChooserIntent(intent);
            
            StartActivity(chooserIntent);
            
            return Task.CompletedTask;
        }

        private Intent CreateIntent(Uri uri)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, _mimeTypeDetectionService.GetMimeTypeFromUri(uri));
            // Without the read grant, the receiving app could not open a content URI served by
            // this app.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);
            
            return intent;
        }

        private static Intent? CreateChooserIntent(Intent intent)
        {
            // NewTask is needed because the chooser is started from the application context rather
            // than from an activity.
            const ActivityFlags chooserIntentFlags =
                ActivityFlags.NewTask |
                ActivityFlags.ClearTop |
                ActivityFlags.LaunchAdjacent;
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            chooserIntent?.SetFlags(chooserIntentFlags);

            return chooserIntent;
        }

        private static void StartActivity(Intent chooserIntent)
        {
            Application.Context.StartActivity(chooserIntent);
        }
    }
}
