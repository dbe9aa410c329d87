using System.IO;
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Core.Framework.Extension.FileManagement;

namespace Mobile.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// Keeps chat attachments as files of their own name in the storage location's folder.
    /// </summary>
    public class ChatAttachmentStorage : IChatAttachmentStorage
    {
        private readonly IFileService _fileService;
        private readonly IChatAttachmentStorageLocationProvider _storageLocationProvider;

        public ChatAttachmentStorage(IFileService fileService, IChatAttachmentStorageLocationProvider storageLocationProvider)
        {
            _fileService = fileService;
            _storageLocationProvider = storageLocationProvider;
        }

        public async Task SaveAsync(string fileName, byte[] bytes)
        {
            _fileService.EnsureDirectoryExists(_storageLocationProvider.Location);
            await _fileService.WriteAllBytesAsync(GetPath(fileName), bytes);
        }

        public bool FileExists(string fileName) => _fileService.FileExists(GetPath(fileName));

        public Task<string> PrepareFileToOpen(string fileName) => Task.FromResult(GetPath(fileName));

        public Task<byte[]> GetContentAsync(string fileName) => _fileService.ReadAllBytesAsync(GetPath(fileName));

        private string GetPath(string fileName) => Path.Combine(_storageLocationProvider.Location, fileName);
    }

    /// <summary>
    /// Reads the attachments other apps share with this one from the intent's links (no member is called by the app yet).
    /// </summary>
    public interface ISharedAttachmentUriParser
    {
    }

    /// <summary>
    /// Turns a file another app shares into a chat attachment (no member is called by the app yet).
    /// </summary>
    public interface ISharedFileAdapter
    {
    }
}
