/*
 * Chooses an attachment-preview implementation once, from the device's Android API level, and
 * forwards each PreviewAsync call to it unchanged.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services;
using Mobile.Droid.miriNex.Infrastructure.Chat;
using Mobile.Droid.Infrastructure.Chat;
namespace Mobile.Droid.miriNex.Services;
public sealed class AttachmentPreviewServiceProvider : IAttachmentPreviewService
{
    private readonly IAttachmentPreviewService _implementation;

    public AttachmentPreviewServiceProvider
    (
        Lazy<IAppPermissionsService> appPermissionsService,
        Lazy<IMimeTypeDetectionService> mimeTypeDetectionServiceLazy
    )
    {
        // Below API 29 (Android 10) previews use file paths and get the permissions service still
        // wrapped in Lazy; otherwise only the MIME-type detection service is resolved.
        if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
        {
            _implementation = new DroidAttachmentByFilePathPreviewService(appPermissionsService);
        }
        else
        {
            IMimeTypeDetectionService mimeTypeDetectionService = mimeTypeDetectionServiceLazy.Value;
            _implementation = new DroidAttachmentByUriPreviewService(mimeTypeDetectionService);
        }
    }

    public Task PreviewAsync(string fileLocation) => _implementation.PreviewAsync(fileLocation);
}
