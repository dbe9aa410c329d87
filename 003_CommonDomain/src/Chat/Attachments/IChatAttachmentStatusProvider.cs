/*
 * Reports an attachment's status by id and name; Changed carries a long rather than a status.
 */
using System;

namespace Common.Domain.Chat.Attachments
{
    public interface IChatAttachmentStatusProvider
    {
        AttachmentStatus GetStatus(long attachmentId, string attachmentName);
        event Action<long> Changed;
    }
}
