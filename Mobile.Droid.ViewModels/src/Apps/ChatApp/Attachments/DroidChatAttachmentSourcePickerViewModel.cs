/*
 * Lets a bottom sheet offer three attachment sources. Each source command closes the sheet through
 * navigation, awaits the platform picker for that source, and raises FilePicked only when the
 * picker returns a file. Touching outside just closes the sheet and starts no pick. The enum value
 * is passed unchanged to the picker, which decides how each source is shown.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Services.Files;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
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

    public interface IDroidChatAttachmentSourcePickerViewModel : IChatAttachmentSourcePickerViewModel, IDialogViewModel
    {
        IMobileCommand TakePhotoCommand { get; }

        IMobileCommand PickImageCommand { get; }

        IMobileCommand PickFileCommand { get; }

        IMobileCommand TouchedOutsideCommand { get; }
    }

    /// <summary>The platform's picking of a file from a source (another app's screen); null when the user picks none.</summary>
    public interface IChatAttachmentFilePicker
    {
        Task<IFile> Pick(ChatAttachmentSource source);
    }

    /// <summary>The bottom sheet of attachment sources: a choice, or a touch outside, closes it; a choice then picks the file.</summary>
    public class DroidChatAttachmentSourcePickerViewModel : NotifyPropertyChangedBase, IDroidChatAttachmentSourcePickerViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IChatAttachmentFilePicker _filePicker;

        public DroidChatAttachmentSourcePickerViewModel(INavigationService navigationService, IChatAttachmentFilePicker filePicker)
        {
            _navigationService = navigationService;
            _filePicker = filePicker;
            TakePhotoCommand = new MobileCommand(() => Pick(ChatAttachmentSource.Camera));
            PickImageCommand = new MobileCommand(() => Pick(ChatAttachmentSource.Gallery));
            PickFileCommand = new MobileCommand(() => Pick(ChatAttachmentSource.File));
            // This only goes back. Unlike the three source commands, it never calls the picker, so
            // FilePicked cannot follow it.
            TouchedOutsideCommand = new MobileCommand(_navigationService.GoBack);
        }

        /// <summary>
        /// Handlers get only non-null files. A cancelled pick raises nothing, so listeners cannot
        /// tell a cancel from no choice at all.
        /// </summary>
        public event Action<IFile> FilePicked;

        public string AnalyticScreenId => nameof(DroidChatAttachmentSourcePickerViewModel);

        public IMobileCommand TakePhotoCommand { get; }

        public IMobileCommand PickImageCommand { get; }

        public IMobileCommand PickFileCommand { get; }

        public IMobileCommand TouchedOutsideCommand { get; }

        private async void Pick(ChatAttachmentSource source)
        {
            // The sheet closes before the pick starts, so it is gone whether the user then picks,
            // cancels or takes long. A null result ends the method here.
            _navigationService.GoBack();
            var file = await _filePicker.Pick(source);
            if (file != null)
                FilePicked?.Invoke(file);
        }
    }
}
