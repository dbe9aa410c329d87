/*
 * Downloads an attachment's bytes by file id and size with cancellation, reporting progress as a
 * tuple of a long and an int.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chat.Attachments
{
    public interface IChatDownloadAttachmentService
    {
        event Action<(long, int)> AttachmentDownloadProgressChanged;
        Task<byte[]> DownloadAttachmentAsync(long fileId, long size, IPublicCancellationToken cancellationToken);
    }
}
