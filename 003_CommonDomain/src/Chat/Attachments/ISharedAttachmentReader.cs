/*
 * Turns a shared uri string into an IFile.
 */
using Common.Domain.Services.Files;

namespace Common.Domain.Chat.Attachments
{
    public interface ISharedAttachmentReader
    {
        IFile GetFile(string uri);
    }
}
