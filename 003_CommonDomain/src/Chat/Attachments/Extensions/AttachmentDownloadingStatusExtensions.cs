using Common.Domain.Instrumentation;

namespace Common.Domain.Chat.Attachments.Extensions
{
    public static class AttachmentDownloadingStatusExtensions
    {
        /// <summary>
        /// None (nothing running) and any unlisted value return null, so no status is reported; in-progress
        /// downloads report as Uploading.
        /// </summary>
        public static AttachmentStatus? ToAttachmentStatus(this AttachmentDownloadingStatus uploadingStatus)
        {
            switch (uploadingStatus)
            {
                case AttachmentDownloadingStatus.InProgress:
                    return AttachmentStatus.Uploading;
                case AttachmentDownloadingStatus.Failed:
                    return AttachmentStatus.Failed;
                case AttachmentDownloadingStatus.None:
                default:
                    return null;
            }
        }
    }
}
