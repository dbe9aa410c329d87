/*
 * Two colour picker dialog pages, standard and custom, share one base class that builds their
 * commands. Apply gives the current colour to DroidColorSelectionService for the owner and closes
 * the page, and Cancel only closes it. The switch command closes the page and opens the other
 * kind, seeded with the current colour. Each subclass reads CurrentArgb from its inner picker and
 * builds its counterpart with the same service, owner and navigation service, so switching back
 * and forth keeps both the owner and the colour.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IDroidColorPickerPageViewModel : IDialogViewModel
    {
        /// <summary>Switches to the other picker (standard to custom and back) keeping the current colour.</summary>
        IMobileCommand SwitchToStandardColorPickerCommand { get; }
        IMobileCommand CancelCommand { get; }
        IMobileCommand ApplyCommand { get; }
    }

    public interface IDroidCustomColorPickerPageViewModel : IDroidColorPickerPageViewModel
    {
        CustomColorPickerViewModel CustomColorPickerViewModel { get; }
    }

    public interface IDroidStandardColorPickerPageViewModel : IDroidColorPickerPageViewModel
    {
        StandardColorPickerViewModel StandardColorPickerViewModel { get; }
    }

    /// <summary>A colour picker dialog: Apply gives the colour to the owner and closes, Cancel only closes.</summary>
    public abstract class DroidColorPickerPageViewModelBase : NotifyPropertyChangedBase, IDroidColorPickerPageViewModel
    {
        protected DroidColorPickerPageViewModelBase(DroidColorSelectionService service, IColorOwner owner, INavigationService navigationService)
        {
            // The commands are created in the base constructor but read the abstract CurrentArgb
            // only when executed. By then the subclass constructor has already set the inner
            // picker that CurrentArgb reads.
            CancelCommand = new MobileCommand(navigationService.GoBack);
            ApplyCommand = new MobileCommand(() =>
            {
                // The colour goes through the service together with the owner, which lets one
                // service instance serve many owners.
                service.Apply(owner, CurrentArgb);
                navigationService.GoBack();
            });
            SwitchToStandardColorPickerCommand = new MobileCommand(() =>
            {
                navigationService.GoBack();
                // CurrentArgb is read when the command runs, so a colour adjusted in the custom
                // picker reopens in the standard picker with those exact values.
                navigationService.Navigate(CreateOtherPage(CurrentArgb));
            });
        }

        /// <summary>
        /// Uses the runtime class name, so each page reports its own id, for example
        /// "DroidCustomColorPickerPageViewModel".
        /// </summary>
        public string AnalyticScreenId => GetType().Name;

        public IMobileCommand SwitchToStandardColorPickerCommand { get; }
        public IMobileCommand CancelCommand { get; }
        public IMobileCommand ApplyCommand { get; }

        protected abstract Argb CurrentArgb { get; }

        /// <summary>
        /// Returns the page object that is handed to Navigate, built with the colour read at switch
        /// time.
        /// </summary>
        protected abstract object CreateOtherPage(Argb argb);
    }

    public sealed class DroidCustomColorPickerPageViewModel : DroidColorPickerPageViewModelBase, IDroidCustomColorPickerPageViewModel
    {
        /// <summary>
        /// These copies are kept because the base class does not store its constructor arguments,
        /// and CreateOtherPage needs them to build the counterpart.
        /// </summary>
        private readonly DroidColorSelectionService _service;
        private readonly IColorOwner _owner;
        private readonly INavigationService _navigationService;

        public DroidCustomColorPickerPageViewModel(DroidColorSelectionService service, IColorOwner owner, Argb argb, INavigationService navigationService)
            : base(service, owner, navigationService)
        {
            (_service, _owner, _navigationService) = (service, owner, navigationService);
            // The custom picker also gets the service's recent colours; the standard picker below
            // gets only the starting colour.
            CustomColorPickerViewModel = new CustomColorPickerViewModel(argb, service.RecentColors);
        }

        public CustomColorPickerViewModel CustomColorPickerViewModel { get; }

        protected override Argb CurrentArgb => CustomColorPickerViewModel.CurrentArgb;

        /// <summary>
        /// Builds the standard page with this page's service, owner and navigation service, so
        /// Apply there still targets the same owner.
        /// </summary>
        protected override object CreateOtherPage(Argb argb) => new DroidStandardColorPickerPageViewModel(_service, _owner, argb, _navigationService);
    }

    public sealed class DroidStandardColorPickerPageViewModel : DroidColorPickerPageViewModelBase, IDroidStandardColorPickerPageViewModel
    {
        /// <summary>
        /// These mirror the custom page's copies, so a switch in the other direction rebuilds with
        /// identical dependencies.
        /// </summary>
        private readonly DroidColorSelectionService _service;
        private readonly IColorOwner _owner;
        private readonly INavigationService _navigationService;

        public DroidStandardColorPickerPageViewModel(DroidColorSelectionService service, IColorOwner owner, Argb argb, INavigationService navigationService)
            : base(service, owner, navigationService)
        {
            (_service, _owner, _navigationService) = (service, owner, navigationService);
            // The standard picker starts from the colour passed in, which after a switch is the
            // custom page's current colour.
            StandardColorPickerViewModel = new StandardColorPickerViewModel(argb);
        }

        public StandardColorPickerViewModel StandardColorPickerViewModel { get; }

        protected override Argb CurrentArgb => StandardColorPickerViewModel.CurrentArgb;

        /// <summary>
        /// Builds the custom page, which reads the service's recent colours again when it is
        /// created.
        /// </summary>
        protected override object CreateOtherPage(Argb argb) => new DroidCustomColorPickerPageViewModel(_service, _owner, argb, _navigationService);
    }
}
