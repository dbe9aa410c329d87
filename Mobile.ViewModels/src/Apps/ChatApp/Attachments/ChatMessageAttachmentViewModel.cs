using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>A file attached to a message, or to the message being written.</summary>
    public interface IChatMessageAttachmentViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        /// <summary>The file's size, e.g. "12.5 KB".</summary>
        string Info { get; }

        /// <summary>The progress of a running transfer; null while none runs.</summary>
        int? ProgressInPercent { get; }

        IValueViewModel<AttachmentStatus?> Status { get; }

        IImagePreviewViewModel ImagePreviewViewModel { get; }

        /// <summary>What a tap on the file's icon does in its status (open a downloaded file); null when nothing.</summary>
        IMobileCommand AttachmentCommand { get; }
    }

    /// <summary>The picture of an image attachment; null for other files.</summary>
    public interface IImagePreviewViewModel : INotifyPropertyChanged
    {
        byte[] ImagePreview { get; }
    }

    public sealed class ImagePreviewViewModel : NotifyPropertyChangedBase, IImagePreviewViewModel
    {
        private byte[] _imagePreview;

        public byte[] ImagePreview
        {
            get => _imagePreview;
            set => SetProperty(ref _imagePreview, value);
        }
    }

    /// <summary>What the files of the chat's messages rest on: where they are kept, their states, their download and their opening.</summary>
    [Export(typeof(ChatAttachmentServices))]
    public sealed class ChatAttachmentServices
    {
        public ChatAttachmentServices(IChatAttachmentStorage storage, IAttachmentPreviewService previewService, IChatAttachmentStatusProvider statusProvider,
            IChatAttachmentStatusUpdater statusUpdater, IChatDownloadAttachmentService downloadService)
        {
            Storage = storage;
            PreviewService = previewService;
            StatusProvider = statusProvider;
            StatusUpdater = statusUpdater;
            DownloadService = downloadService;
        }

        public IChatAttachmentStorage Storage { get; }
        public IAttachmentPreviewService PreviewService { get; }
        public IChatAttachmentStatusProvider StatusProvider { get; }
        public IChatAttachmentStatusUpdater StatusUpdater { get; }
        public IChatDownloadAttachmentService DownloadService { get; }
    }

    public sealed class ChatMessageAttachmentViewModel : NotifyPropertyChangedBase, IChatMessageAttachmentViewModel
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        private readonly ImagePreviewViewModel _imagePreview = new ImagePreviewViewModel();
        private readonly ValueViewModel<AttachmentStatus?> _status;
        private int? _progressInPercent;

        /// <summary>The file of the message being written: not sent yet, shown with its picture when it is an image.</summary>
        public ChatMessageAttachmentViewModel(string name, long sizeInBytes, byte[] data = null)
            : this(name, sizeInBytes, AttachmentStatus.NotAttached)
        {
            if (IsImage(name))
                _imagePreview.ImagePreview = data;
        }

        private ChatMessageAttachmentViewModel(string name, long sizeInBytes, AttachmentStatus status)
        {
            Name = name;
            Info = FormatSize(sizeInBytes);
            _status = new ValueViewModel<AttachmentStatus?>(status);
        }

        /// <summary>
        /// A file of a sent or received message, in the state the provider gives it: a tap on one on the server
        /// (or whose download failed) downloads it and keeps it on the phone; a tap on one kept opens it (and
        /// its picture shows).
        /// </summary>
        public static ChatMessageAttachmentViewModel ForMessage(IChatMessageAttachment attachment, ChatAttachmentServices services)
        {
            var result = new ChatMessageAttachmentViewModel(attachment.Name, attachment.Size, services.StatusProvider.GetStatus(attachment.Id, attachment.Name));
            result.AttachmentCommand = new MobileCommand(() => _ = result.OnTapAsync(attachment, services));
            services.StatusProvider.Changed += id =>
            {
                if (id == attachment.Id)
                    result.OnStatusChanged(services.StatusProvider.GetStatus(attachment.Id, attachment.Name), services.Storage);
            };
            result.OnStatusChanged(result.Status.Value.Value, services.Storage);
            return result;
        }

        public string Name { get; }

        public string Info { get; }

        public int? ProgressInPercent
        {
            get => _progressInPercent;
            private set => SetProperty(ref _progressInPercent, value);
        }

        public IValueViewModel<AttachmentStatus?> Status => _status;

        public IImagePreviewViewModel ImagePreviewViewModel => _imagePreview;

        public IMobileCommand AttachmentCommand { get; private set; }

        public static bool IsImage(string name) => ImageExtensions.Contains(Path.GetExtension(name ?? string.Empty).ToLowerInvariant());

        public static string FormatSize(long bytes)
            => bytes < 1024 ? $"{bytes} B" : bytes < 1024 * 1024 ? $"{bytes / 1024.0:0.#} KB" : $"{bytes / (1024.0 * 1024):0.#} MB";

        private void OnStatusChanged(AttachmentStatus status, IChatAttachmentStorage storage)
        {
            _status.Value = status;
            if (status != AttachmentStatus.Downloading)
                ProgressInPercent = null;
            if (status == AttachmentStatus.Downloaded && IsImage(Name) && _imagePreview.ImagePreview == null)
                _ = LoadPreviewAsync(storage);
        }

        private async Task OnTapAsync(IChatMessageAttachment attachment, ChatAttachmentServices services)
        {
            switch (Status.Value)
            {
                case AttachmentStatus.Downloaded:
                    await services.PreviewService.PreviewAsync(await services.Storage.PrepareFileToOpen(attachment.Name));
                    return;
                case AttachmentStatus.Working:
                case AttachmentStatus.Failed:
                    await DownloadAsync(attachment, services);
                    return;
            }
        }

        private async Task DownloadAsync(IChatMessageAttachment attachment, ChatAttachmentServices services)
        {
            void OnProgress((long, int) progress)
            {
                if (progress.Item1 == attachment.Id)
                    ProgressInPercent = progress.Item2;
            }

            services.StatusUpdater.UpdateDownloadingStatus(attachment.Id, AttachmentDownloadingStatus.InProgress);
            ProgressInPercent = 0;
            services.DownloadService.AttachmentDownloadProgressChanged += OnProgress;
            var content = await services.DownloadService.DownloadAttachmentAsync(attachment.Id, attachment.Size, PublicCancellationToken.None);
            services.DownloadService.AttachmentDownloadProgressChanged -= OnProgress;
            if (content != null)
                await services.Storage.SaveAsync(attachment.Name, content);
            services.StatusUpdater.UpdateDownloadingStatus(attachment.Id, content == null ? AttachmentDownloadingStatus.Failed : AttachmentDownloadingStatus.None);
        }

        private async Task LoadPreviewAsync(IChatAttachmentStorage storage) => _imagePreview.ImagePreview = await storage.GetContentAsync(Name);
    }

    /// <summary>The sheet to choose where the file to attach comes from: camera, gallery or files.</summary>
    public interface IChatAttachmentSourcePickerViewModel : INavigatableViewModel
    {
        /// <summary>Raised with the file the user picked from the chosen source.</summary>
        event Action<Common.Domain.Services.Files.IFile> FilePicked;
    }
}
