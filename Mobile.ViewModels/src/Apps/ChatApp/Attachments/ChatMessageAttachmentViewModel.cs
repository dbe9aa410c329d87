using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>A file attached to a message, or to the message being written.</summary>
    public interface IChatMessageAttachmentViewModel
    {
        string Name { get; }

        /// <summary>The file's size, e.g. "12.5 KB".</summary>
        string Info { get; }
    }

    public sealed class ChatMessageAttachmentViewModel : IChatMessageAttachmentViewModel
    {
        public ChatMessageAttachmentViewModel(string name, long sizeInBytes)
        {
            Name = name;
            Info = FormatSize(sizeInBytes);
        }

        public string Name { get; }

        public string Info { get; }

        public static string FormatSize(long bytes)
            => bytes < 1024 ? $"{bytes} B" : bytes < 1024 * 1024 ? $"{bytes / 1024.0:0.#} KB" : $"{bytes / (1024.0 * 1024):0.#} MB";
    }

    /// <summary>The sheet to choose where the file to attach comes from: camera, gallery or files.</summary>
    public interface IChatAttachmentSourcePickerViewModel : INavigatableViewModel
    {
    }
}
