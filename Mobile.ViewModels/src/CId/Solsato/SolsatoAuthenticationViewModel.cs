/*
 * Shows sign-in and sign-up on one screen by holding both view models and a flag for the visible
 * form. The constructor sets each child's override so that its link flips the flag instead of
 * navigating. The two interfaces are the only members the combined screen binds to.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// What the combined screen binds on the sign-in form; CIdLoginViewModel implements it.
    /// </summary>
    public interface ISolsatoCIdLoginViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        string EmailOrCtid { get; set; }
        string Password { get; set; }
        bool IsKeepMeLoggedInSelected { get; set; }
        IMobileCommand LoginCommand { get; }
        IMobileCommand ForgotPasswordCommand { get; }
        IMobileCommand ShowHubCreateAccountViewCommand { get; }
        IMobileCommand LoginWithGoogleCommand { get; }
        IMobileCommand LoginWithFacebookCommand { get; }
        IMobileCommand TroubleshootingClickCommand { get; }
    }

    /// <summary>
    /// What the combined screen binds on the sign-up form; CIdCreateAccountViewModel implements it.
    /// </summary>
    public interface ISolsatoCIdCreateAccountViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        string EmailOrMiriNexId { get; set; }
        string Password { get; set; }
        string PhoneNumber { get; set; }
        string DefaultPhoneCode { get; }
        IMobileCommand SignUpCommand { get; }
        IMobileCommand ShowCIdLogInViewCommand { get; }
        IMobileCommand LoginWithGoogleCommand { get; }
        IMobileCommand LoginWithFacebookCommand { get; }
        ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }
    }

    /// <summary>
    /// One screen holding sign-in and sign-up; the links between them switch the shown form in place.
    /// </summary>
    [Export(typeof(SolsatoAuthenticationViewModel), InstanceKind.PerDependency)]
    public sealed class SolsatoAuthenticationViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        /// <summary>
        /// The screen opens on the sign-in form.
        /// </summary>
        private bool _isLoginView = true;

        public SolsatoAuthenticationViewModel(CIdLoginViewModel loginViewModel, CIdCreateAccountViewModel createAccountViewModel)
        {
            // Each child keeps its own typed values and errors when hidden, because switching only
            // flips this flag.
            loginViewModel.ShowCreateAccountOverride = () => IsLoginView = false;
            createAccountViewModel.ShowLoginOverride = () => IsLoginView = true;
            SolsatoCIdLoginViewModel = loginViewModel;
            SolsatoCIdCreateAccountViewModel = createAccountViewModel;
        }

        public string AnalyticScreenId => "SolsatoAuthentication";

        public bool IsLoginView
        {
            get => _isLoginView;
            set => SetProperty(ref _isLoginView, value);
        }

        public ISolsatoCIdLoginViewModel SolsatoCIdLoginViewModel { get; }

        public ISolsatoCIdCreateAccountViewModel SolsatoCIdCreateAccountViewModel { get; }
    }
}
