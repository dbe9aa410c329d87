/*
 * Attachment store keyed by file name: async save and read of bytes, a synchronous existence
 * check, and file preparation returning a string.
 */
using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    public interface IChatAttachmentStorage
    {
        Task SaveAsync(string fileName, byte[] bytes);
        bool FileExists(string fileName);
        Task<string> PrepareFileToOpen(string fileName);
        Task<byte[]> GetContentAsync(string fileName);
    }
}
