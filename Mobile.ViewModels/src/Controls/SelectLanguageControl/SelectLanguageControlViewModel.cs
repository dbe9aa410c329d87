/*
 * Shows the language of the current culture and opens the language dialog on request. Both
 * displayed properties are read from the culture service on every get. They are re-announced
 * whenever the service raises CurrentCultureChangedByUser.
 */
using System;
using System.Globalization;
using Common.Domain.Localization;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    /// <summary>
    /// Shows the current culture and follows changes the user makes in the language dialog.
    /// </summary>
    [Export(typeof(ISelectLanguageControlViewModel), InstanceKind.PerDependency)]
    public sealed class SelectLanguageControlViewModel : NotifyPropertyChangedBase, ISelectLanguageControlViewModel
    {
        private readonly ICurrentCultureService _currentCultureService;

        public SelectLanguageControlViewModel(ICurrentCultureService currentCultureService, INavigationService navigationService,
            Func<ISelectLanguageDialogViewModel> selectLanguageDialogViewModelFactory)
        {
            _currentCultureService = currentCultureService;
            // The factory is called inside the lambda, so each tap navigates to a new dialog view
            // model.
            ShowSelectLanguageDialogCommand = new MobileCommand(() => navigationService.Navigate(selectLanguageDialogViewModelFactory()));
            _currentCultureService.CurrentCultureChangedByUser += OnCurrentCultureChanged;
        }

        public string SelectedCultureName => _currentCultureService.GetCurrentCultureName();

        /// <summary>
        /// The display name is derived from the culture name through the dialog's static helper, so
        /// the two always agree.
        /// </summary>
        public string SelectedLanguage => SelectLanguageDialogViewModel.GetLanguageName(SelectedCultureName);

        public IMobileCommand ShowSelectLanguageDialogCommand { get; }

        /// <summary>
        /// Both properties come from the same service value, so both must be announced together.
        /// </summary>
        private void OnCurrentCultureChanged()
        {
            RaisePropertyChanged(nameof(SelectedCultureName));
            RaisePropertyChanged(nameof(SelectedLanguage));
        }
    }
}
