/*
 * Shares a bitmap with other apps. The image is compressed to JPEG at quality 100 and written as
 * "deal.jpg" through the temporary shared files service. The returned URI is sent in an
 * ACTION_SEND intent, wrapped in the system chooser and started from the application context.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Mobile.Droid.Infrastructure.Services.File;
using System.IO;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Services.Sharing
{
    public class DroidImageSharingService : IDroidImageSharingService
    {
        private readonly ITemporarySharedFilesService _temporarySharedFilesService;

        public DroidImageSharingService(ITemporarySharedFilesService temporarySharedFilesService)
        {
            _temporarySharedFilesService = temporarySharedFilesService;
        }

        public async Task ShareImage(Bitmap image)
        {
            var intent = await CreateIntent(image);
            var _chooserIntent = CreateChooserIntent(intent);

            StartActivity(_chooserIntent);
        }

        private async Task<Intent> CreateIntent(Bitmap image)
        {
            // The stream is in memory, so ToArray copies all the JPEG bytes regardless of its
            // position after compressing.
            await using var stream = new MemoryStream();
            await image.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
            // The returned string is parsed as an Android URI below, so the service must hand back
            // a URI such as a content URI, not a plain path.
            string uri = await _temporarySharedFilesService.CreateTemporaryFile("deal.jpg", stream.ToArray(), true);

            Intent intent = new Intent(Intent.ActionSend);
            Android.Net.Uri androidUri = Android.Net.Uri.Parse(uri);
            intent.PutExtra(Intent.ExtraStream, androidUri);
            intent.SetType("image/jpeg");
            // The grant flags let the receiving app open the URI without holding storage
            // permission of its own.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
            return intent;
        }

        private static Intent CreateChooserIntent(Intent intent)
        {
            // The chooser is given an empty title.
            Intent chooserIntent = Intent.CreateChooser(intent, string.Empty);
            // NewTask is required because the chooser is started from the application context, not
            // from an activity.
            chooserIntent?.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.LaunchAdjacent);
            return chooserIntent;
        }

        private static void StartActivity(Intent chooserIntent)
        {
            Application.Context.StartActivity(chooserIntent);
        }
    }
}
