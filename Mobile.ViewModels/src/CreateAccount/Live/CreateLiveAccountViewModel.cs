/*
 * Builds the live-account screen: a form that relies entirely on the shared account-creation base,
 * and a screen wrapper that creates it. Unlike the demo form it has no deposit model and overrides
 * nothing. It therefore keeps the base's own rules for when creation is allowed and which deposit
 * is sent.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountFormViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }
        IReadOnlyList<string> Currencies { get; }
        string Currency { get; set; }
        string Summary { get; }
        IMobileCommand CreateAccountCommand { get; }
    }

    public sealed class CreateLiveAccountFormViewModel : CreateAccountFormViewModelBase, ICreateLiveAccountFormViewModel
    {
        /// <summary>
        /// Passes true as the base's first argument, where the demo form passes false. Both forms
        /// build their advanced settings with the same two true flags.
        /// </summary>
        public CreateLiveAccountFormViewModel(string brokerName, IAccountCreationService accountCreationService, INavigationService navigationService)
            : base(true, brokerName, accountCreationService, navigationService, new AdvancedAccountSettingsViewModel(true, true))
        {
        }
    }

    public interface ICreateLiveAccountViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike the demo interface, this exposes no deposit model to bind.
        /// </summary>
        ICreateLiveAccountFormViewModel FormViewModel { get; }
        bool IsInitialized { get; }
    }

    /// <summary>The screen that opens a live account at the broker.</summary>
    public sealed class CreateLiveAccountViewModel : NotifyPropertyChangedBase, ICreateLiveAccountViewModel
    {
        public CreateLiveAccountViewModel(string brokerName, IAccountCreationService accountCreationService, INavigationService navigationService)
        {
            FormViewModel = new CreateLiveAccountFormViewModel(brokerName, accountCreationService, navigationService);
        }

        public string AnalyticScreenId => "CreateLiveAccount";
        public ICreateLiveAccountFormViewModel FormViewModel { get; }
        /// <summary>
        /// Always true, because the form is created in the constructor.
        /// </summary>
        public bool IsInitialized => true;
    }
}
