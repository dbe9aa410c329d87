using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>Where the file to attach to a chat message comes from.</summary>
    public enum ChatAttachmentSource
    {
        Camera,
        Gallery,
        File,
    }

    public interface IDroidChatAttachmentSourcePickerViewModel : IChatAttachmentSourcePickerViewModel, INotifyPropertyChanged
    {
        IMobileCommand TakePhotoCommand { get; }

        IMobileCommand PickImageCommand { get; }

        IMobileCommand PickFileCommand { get; }

        IMobileCommand TouchedOutsideCommand { get; }

        /// <summary>Raised with the source the user chose; the activity then starts picking from it.</summary>
        event Action<ChatAttachmentSource> SourcePicked;
    }

    /// <summary>The bottom sheet of attachment sources: a choice, or a touch outside, closes it.</summary>
    public class DroidChatAttachmentSourcePickerViewModel : NotifyPropertyChangedBase, IDroidChatAttachmentSourcePickerViewModel
    {
        private readonly INavigationService _navigationService;

        public DroidChatAttachmentSourcePickerViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            TakePhotoCommand = new MobileCommand(() => Pick(ChatAttachmentSource.Camera));
            PickImageCommand = new MobileCommand(() => Pick(ChatAttachmentSource.Gallery));
            PickFileCommand = new MobileCommand(() => Pick(ChatAttachmentSource.File));
            TouchedOutsideCommand = new MobileCommand(_navigationService.GoBack);
        }

        public event Action<ChatAttachmentSource> SourcePicked;

        public string AnalyticScreenId => nameof(DroidChatAttachmentSourcePickerViewModel);

        public IMobileCommand TakePhotoCommand { get; }

        public IMobileCommand PickImageCommand { get; }

        public IMobileCommand PickFileCommand { get; }

        public IMobileCommand TouchedOutsideCommand { get; }

        private void Pick(ChatAttachmentSource source)
        {
            _navigationService.GoBack();
            SourcePicked?.Invoke(source);
        }
    }
}
