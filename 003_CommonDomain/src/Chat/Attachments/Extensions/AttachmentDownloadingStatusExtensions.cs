using Common.Domain.Instrumentation;

namespace Common.Domain.Chat.Attachments.Extensions
{
    public static class AttachmentDownloadingStatusExtensions
    {
        /// <summary>
        /// None (nothing running) and any unlisted value return null, so no status is reported; in-progress
        /// downloads report as Downloading.
        /// </summary>
        public static AttachmentStatus? ToAttachmentStatus(this AttachmentDownloadingStatus downloadingStatus)
        {
            switch (downloadingStatus)
            {
                case AttachmentDownloadingStatus.InProgress:
                    return AttachmentStatus.Downloading;
                case AttachmentDownloadingStatus.Failed:
                    return AttachmentStatus.Failed;
                case AttachmentDownloadingStatus.None:
                default:
                    return null;
            }
        }
    }
}
