/*
 * Pushes upload and download states per file id into attachment status tracking, plus a Refresh
 * for one file id.
 */
namespace Common.Domain.Chat.Attachments
{
    public interface IChatAttachmentStatusUpdater
    {
        void UpdateUploadingStatus(long fileId, AttachmentUploadingStatus attachmentUploadingStatus);
        void UpdateDownloadingStatus(long fileId, AttachmentDownloadingStatus attachmentDownloadingStatus);   
        void Refresh(long fileId);
    }
}
