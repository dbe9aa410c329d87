using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Chat;
using Common.Domain.Chat.Attachments;
using Core.Binding.Core;
using Core.Container.Attributes;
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

    public sealed class ChatMessageAttachmentViewModel : NotifyPropertyChangedBase, IChatMessageAttachmentViewModel
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        private readonly ImagePreviewViewModel _imagePreview = new ImagePreviewViewModel();

        /// <summary>The file of the message being written: not sent yet, shown with its picture when it is an image.</summary>
        public ChatMessageAttachmentViewModel(string name, long sizeInBytes, byte[] data = null)
            : this(name, sizeInBytes, AttachmentStatus.NotAttached, null)
        {
            if (IsImage(name))
                _imagePreview.ImagePreview = data;
        }

        private ChatMessageAttachmentViewModel(string name, long sizeInBytes, AttachmentStatus status, IMobileCommand attachmentCommand)
        {
            Name = name;
            Info = FormatSize(sizeInBytes);
            Status = new ValueViewModel<AttachmentStatus?>(status);
            AttachmentCommand = attachmentCommand;
        }

        /// <summary>
        /// A file of a sent or received message: one kept on the phone is opened with a tap (and its picture shown);
        /// another is on the server, to be downloaded.
        /// </summary>
        public static ChatMessageAttachmentViewModel ForMessage(IChatMessageAttachment attachment, IChatAttachmentStorage storage,
            IAttachmentPreviewService previewService)
        {
            if (!storage.FileExists(attachment.Name))
                return new ChatMessageAttachmentViewModel(attachment.Name, attachment.Size, AttachmentStatus.Working, null);

            var result = new ChatMessageAttachmentViewModel(attachment.Name, attachment.Size, AttachmentStatus.Downloaded,
                new MobileCommand(async () => await previewService.PreviewAsync(await storage.PrepareFileToOpen(attachment.Name))));
            if (IsImage(attachment.Name))
                _ = result.LoadPreviewAsync(storage);
            return result;
        }

        public string Name { get; }

        public string Info { get; }

        public int? ProgressInPercent => null;

        public IValueViewModel<AttachmentStatus?> Status { get; }

        public IImagePreviewViewModel ImagePreviewViewModel => _imagePreview;

        public IMobileCommand AttachmentCommand { get; }

        public static bool IsImage(string name) => ImageExtensions.Contains(Path.GetExtension(name ?? string.Empty).ToLowerInvariant());

        public static string FormatSize(long bytes)
            => bytes < 1024 ? $"{bytes} B" : bytes < 1024 * 1024 ? $"{bytes / 1024.0:0.#} KB" : $"{bytes / (1024.0 * 1024):0.#} MB";

        private async Task LoadPreviewAsync(IChatAttachmentStorage storage) => _imagePreview.ImagePreview = await storage.GetContentAsync(Name);
    }

    /// <summary>The sheet to choose where the file to attach comes from: camera, gallery or files.</summary>
    public interface IChatAttachmentSourcePickerViewModel : INavigatableViewModel
    {
    }
}
