using System;
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Infrastructure.Chat.Attachments;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// The device's public Downloads collection (Android 10 and later): files go in by name and are found again by
    /// their content link.
    /// </summary>
    public interface IMediaStoreDownloadsCollectionService
    {
        Task<string> AddFile(string fileName, byte[] bytes);
        bool IsUriAvailable(string uri);
        Task<byte[]> GetContent(string uri);
    }

    /// <summary>
    /// Keeps chat attachments in the Downloads collection; the memento maps each file name to its content link, and a
    /// file opens from a shared copy that other apps may read.
    /// </summary>
    public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
    {
        private readonly ITemporarySharedFilesService _temporarySharedFilesService;
        private readonly IMediaStoreDownloadsCollectionService _mediaStoreDownloadsCollectionService;
        private readonly Lazy<ChatAttachmentsMemento> _mementoLazy;

        public MediaStoreDroidChatAttachmentStorage(ITemporarySharedFilesService temporarySharedFilesService,
            IMediaStoreDownloadsCollectionService mediaStoreDownloadsCollectionService, Lazy<ChatAttachmentsMemento> mementoLazy)
        {
            _temporarySharedFilesService = temporarySharedFilesService;
            _mediaStoreDownloadsCollectionService = mediaStoreDownloadsCollectionService;
            _mementoLazy = mementoLazy;
        }

        public async Task SaveAsync(string fileName, byte[] bytes)
        {
            var uri = await _mediaStoreDownloadsCollectionService.AddFile(fileName, bytes)
                      ?? throw new InvalidOperationException($"Could not add {fileName} to the downloads");
            lock (_mementoLazy.Value)
                _mementoLazy.Value.Attachments[fileName] = uri;
        }

        public bool FileExists(string fileName) => TryGetUri(fileName, out var uri) && _mediaStoreDownloadsCollectionService.IsUriAvailable(uri);

        public async Task<string> PrepareFileToOpen(string fileName)
        {
            var bytes = await GetContentAsync(fileName);
            return await _temporarySharedFilesService.CreateTemporaryFile(fileName, bytes, true);
        }

        public async Task<byte[]> GetContentAsync(string fileName) =>
            TryGetUri(fileName, out var uri) ? await _mediaStoreDownloadsCollectionService.GetContent(uri) : null;

        private bool TryGetUri(string fileName, out string uri)
        {
            lock (_mementoLazy.Value)
                return _mementoLazy.Value.Attachments.TryGetValue(fileName, out uri);
        }
    }

    /// <summary>
    /// No member is called by the app yet.
    /// </summary>
    public class DroidSharedAttachmentUriParser : ISharedAttachmentUriParser
    {
    }

    /// <summary>
    /// No member is called by the app yet.
    /// </summary>
    public class DroidSharedFileAdapter : ISharedFileAdapter
    {
    }
}
