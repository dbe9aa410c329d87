using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Webkit;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services;

namespace Mobile.Droid.Infrastructure.Chat
{
    /// <summary>
    /// Opens a stored file (by its path, before Android 10) in an app the user picks, once reading storage is allowed.
    /// </summary>
    public class DroidAttachmentByFilePathPreviewService : IAttachmentPreviewService
    {
        /// <summary>
        /// Lazy delays resolving the permission service until the first preview request.
        /// </summary>
        private readonly Lazy<IAppPermissionsService> _appPermissionsService;

        public DroidAttachmentByFilePathPreviewService(Lazy<IAppPermissionsService> appPermissionsService)
        {
            _appPermissionsService = appPermissionsService;
        }

        public async Task PreviewAsync(string fileLocation)
        {
            if (!await _appPermissionsService.Value.RequestStorageReadAsync())
            {
                return;
            }

            var extension = MimeTypeMap.GetFileExtensionFromUrl(fileLocation);
            var intent = new Intent(Intent.ActionView);
            // GetMimeTypeFromExtension returns null for an unknown extension, and then the intent
            // carries no type.
            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(fileLocation)), MimeTypeMap.Singleton?.GetMimeTypeFromExtension(extension));
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            // NewTask is needed because the chooser is started from the application context, not
            // from an activity.
            chooserIntent?.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(chooserIntent);
        }
    }
}
