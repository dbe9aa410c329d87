/*
 * Chooses which chat attachment storage backs this instance and passes save, existence check, open
 * preparation and content reads straight to it. Before Android 10 (API 29) attachments go through
 * a file service and a storage location provider. From API 29 on they go through temporary shared
 * files and the MediaStore downloads collection. Each dependency arrives as Lazy, so only the
 * branch that is taken resolves its services.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Core.Framework.Extension.FileManagement;
using Common.Domain.Chat.Attachments;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;
using Mobile.Infrastructure.Chat.Attachments;
namespace Mobile.Droid.miriNex.Services;
public sealed class ChatAttachmentStorageProvider : IChatAttachmentStorage
{
    private readonly IChatAttachmentStorage _implementation;

    public ChatAttachmentStorageProvider
    (
        Lazy<IFileService> fileServiceLazy,
        Lazy<IChatAttachmentStorageLocationProvider> storageLocationProviderLazy,
        Lazy<ITemporarySharedFilesService> temporarySharedFilesServiceLazy,
        Lazy<IMediaStoreDownloadsCollectionService> mediaStoreDownloadsCollectionServiceLazy,
        Lazy<ChatAttachmentsMemento> mementoLazy
    )
    {
        if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
        {
            IFileService fileService = fileServiceLazy.Value;
            IChatAttachmentStorageLocationProvider storageLocationProvider = storageLocationProviderLazy.Value;
            _implementation = new ChatAttachmentStorage(fileService, storageLocationProvider);
        }
        else
        {
            ITemporarySharedFilesService temporarySharedFilesService = temporarySharedFilesServiceLazy.Value;
            IMediaStoreDownloadsCollectionService mediaStoreDownloadsCollectionService = mediaStoreDownloadsCollectionServiceLazy.Value;
            // The memento is handed over still wrapped in Lazy, so the MediaStore storage decides
            // when it gets created.
            _implementation = new MediaStoreDroidChatAttachmentStorage(temporarySharedFilesService, mediaStoreDownloadsCollectionService, mementoLazy);
        }
    }

    public Task SaveAsync(string fileName, byte[] bytes) => _implementation.SaveAsync(fileName, bytes);

    public bool FileExists(string fileName) => _implementation.FileExists(fileName);

    public Task<string> PrepareFileToOpen(string fileName) => _implementation.PrepareFileToOpen(fileName);

    public Task<byte[]> GetContentAsync(string fileName) => _implementation.GetContentAsync(fileName);
}
