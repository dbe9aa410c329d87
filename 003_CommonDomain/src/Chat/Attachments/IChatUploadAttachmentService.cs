/*
 * Starts an attachment upload by file id with cancellation; the call returns void, so progress
 * appears only through the tuple event.
 */
using System;
using Common.Domain.Services.Files;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chat.Attachments
{
    public interface IChatUploadAttachmentService
    {
        event Action<(long, int)> AttachmentUploadProgressChanged;
        void UploadAttachment(long fileId, IFile file, IPublicCancellationToken cancellationToken);
    }
}
