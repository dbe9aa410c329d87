/*
 * Upload state of an attachment; None is the default zero value.
 */
namespace Common.Domain.Chat.Attachments
{
    public enum AttachmentUploadingStatus
    {
        None,

        InProgress,
        Failed
    }
}
