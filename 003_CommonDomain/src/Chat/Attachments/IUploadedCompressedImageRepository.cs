/*
 * Holds compressed image bytes per file id in a read-only dictionary; AddAsync takes the id and
 * the source file.
 */
using System.Threading.Tasks;
using Common.Domain.Services.Files;

namespace Common.Domain.Chat.Attachments
{
    public interface IUploadedCompressedImageRepository
    {
        System.Collections.Generic.IReadOnlyDictionary<long, byte[]> Images { get; }
        Task AddAsync(long fileId, IFile file);
    }
}
