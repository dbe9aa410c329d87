/*
 * Sign-in variant that reuses the whole login flow. It swaps forgot-password for a reset-password
 * page and adds a remember-password flag over the base's keep-me-logged-in choice. The demo and
 * live account commands are the same object as the sign-up link.
 */
using System;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CId.Elronex
{
    /// <summary>
    /// The broker-branded sign-in: the hub sign-in with "remember password", a reset-password page
    /// and links to open a demo or live account.
    /// </summary>
    [Export(typeof(ElronexLoginViewModel), InstanceKind.PerDependency)]
    public sealed class ElronexLoginViewModel : CIdLoginViewModel
    {
        public ElronexLoginViewModel(IConnectionManager connectionManager, IBuildConfiguration buildConfiguration,
            ISelectLanguageControlViewModel selectLanguageControlViewModel, IGoogleTokenProvider googleTokenProvider,
            IFacebookTokenProvider facebookTokenProvider, IBrowserService browserService, INavigationService navigationService,
            Func<CIdCreateAccountViewModel> createAccountViewModelFactory, Func<string, ElronexResetPasswordViewModel> resetPasswordViewModelFactory)
            : base(connectionManager, buildConfiguration, selectLanguageControlViewModel, googleTokenProvider, facebookTokenProvider,
                browserService, navigationService, createAccountViewModelFactory, null)
        {
            // The reset page starts with the e-mail or id typed so far.
            ForgotPasswordCommand = new MobileCommand(() => navigationService.Navigate(resetPasswordViewModelFactory(EmailOrCtid)));
            // Either account type starts with the hub sign-up; the account is opened after it.
            CreateDemoAccountCommand = ShowHubCreateAccountViewCommand;
            CreateLiveAccountCommand = ShowHubCreateAccountViewCommand;
        }

        public override string AnalyticScreenId => "ElronexLogin";

        /// <summary>
        /// A second name for IsKeepMeLoggedInSelected, so setting it also changes what credential
        /// and social sign-in send.
        /// </summary>
        public bool RememberPassword
        {
            get => IsKeepMeLoggedInSelected;
            set
            {
                IsKeepMeLoggedInSelected = value;
                // The base only raises a change for IsKeepMeLoggedInSelected, so a change for this
                // property is raised here as well, even when the value did not change.
                RaisePropertyChanged();
            }
        }

        public new IMobileCommand ForgotPasswordCommand { get; }
        public IMobileCommand CreateDemoAccountCommand { get; }
        public IMobileCommand CreateLiveAccountCommand { get; }
    }
}
