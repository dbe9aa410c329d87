using Common.Domain.Instrumentation;

namespace Common.Domain.Chat.Attachments.Extensions
{
    public static class AttachmentUploadingStatusExtensions
    {
        /// <summary>
        /// None (nothing running) and any unlisted value return null; only in-progress and failed uploads yield
        /// a status.
        /// </summary>
        public static AttachmentStatus? ToAttachmentStatus(this AttachmentUploadingStatus uploadingStatus)
        {
            switch (uploadingStatus)
            {
                case AttachmentUploadingStatus.InProgress:
                    return AttachmentStatus.Uploading;
                case AttachmentUploadingStatus.Failed:
                    return AttachmentStatus.Failed;
                case AttachmentUploadingStatus.None:
                default:
                    return null;
            }
        }
    }
}
