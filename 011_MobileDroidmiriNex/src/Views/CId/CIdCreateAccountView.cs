/*
 * Sets up the sign-up screen as a full-screen fragment. LayoutId names the layout resource,
 * CreateBindings connects the screen's widgets to CIdCreateAccountViewModel, and Localize fills in
 * their text. The email and password fields use validating text bindings. The sign-up button,
 * log-in link, social buttons and logo are tied to view model commands, and the visibility of the
 * social section follows view model flags. Widgets are looked up by resource ID through properties
 * and are not held in fields.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId;

namespace Mobile.Droid.miriNex.Views.CId
{
    public sealed class CIdCreateAccountView : BaseFullScreenFragment<CIdCreateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.CIdCreateAccountView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CIdCreateAccountViewModel>, CIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The language picker gets the nested SelectLanguageControlViewModel as its data
            // context, so its own bindings resolve against that object rather than this screen's
            // view model.
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);

            bindingSet.BindText(ProductNameTextView, vm => vm.ProductName);
            
            bindingSet.BindTextWithValidation(EmailOrMiriNexIdTextInputLayout, vm => vm.EmailOrMiriNexId);
            bindingSet.BindTextWithValidation(PasswordTextInputLayout, vm => vm.Password);

            bindingSet.BindClickAndEnability(LogInHyperlink, vm => vm.ShowCIdLogInViewCommand);

            bindingSet.BindClickAndEnability(SignUpButton, vm => vm.SignUpCommand);
            
            // Each social button is bound twice: the command drives click and enabled state, and a
            // per-provider flag drives visibility. This lets one provider be hidden while the
            // social section stays shown. Sign-up uses the same LoginWith commands as the login
            // screen.
            bindingSet.BindClickAndEnability(SignUpWithGoogleButton, vm => vm.LoginWithGoogleCommand);
            bindingSet.BindVisibility(SignUpWithGoogleButton, vm => vm.IsGoogleAuthEnabled);
            bindingSet.BindClickAndEnability(SignUpWithFacebookButton, vm => vm.LoginWithFacebookCommand);
            bindingSet.BindVisibility(SignUpWithFacebookButton, vm => vm.IsFacebookAuthEnabled);

            // Tapping the logo runs TroubleshootingClickCommand.
            bindingSet.BindClickAndEnability(LogoImageView, vm => vm.TroubleshootingClickCommand);

            bindingSet.BindVisibility(PrivacyPolicyTextView, vm => vm.IsPrivacyPolicyTextVisible);

            // The container and the "or continue with" label share IsSocialAuthEnabled, so the
            // label never appears without the buttons, nor the buttons without the label.
            bindingSet.BindVisibility(SocialButtonsContainer, vm => vm.IsSocialAuthEnabled);
            bindingSet.BindVisibility(OrContinueWithTextView, vm => vm.IsSocialAuthEnabled);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // Format fills the localized template's placeholder with MiriNexIdName, read from the
            // build configuration through the IBuildConfiguration interface. The log-in link below
            // uses the same name.
            SignUpButton.Text = MobileStrings.CTID_Create_0.Format(((IBuildConfiguration)DroidBuildConfiguration.Instance).MiriNexIdName);
            EmailOrMiriNexIdTextInputLayout.Hint = MobileStrings.CTID_EnterYourEmail;
            LogInHyperlink.Text = MobileStrings.CTID_AlreadyHave_0.Format(((IBuildConfiguration)DroidBuildConfiguration.Instance).MiriNexIdName);
            PasswordTextInputLayout.Hint = MobileStrings.CTID_EnterYourPassword;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
            // Provider names are fixed literals rather than MobileStrings entries, so they read
            // the same in every language.
            SignUpWithGoogleButton.Text = "Google";
            SignUpWithFacebookButton.Text = "Facebook";
            PrivacyPolicyTextView.Text = MobileStrings.CIdCreateAccountView_YouAcknowledgeUnderstandAndAccept;
        }

        /// <summary>
        /// Each property calls FindViewById every time it is read, so it returns whatever the
        /// current view holds for that ID instead of a cached widget.
        /// </summary>
        private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.ProductNameTextView);
        private TextInputLayout EmailOrMiriNexIdTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.EmailOrMiriNexIdTextInputLayout);
        private TextInputLayout PasswordTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.PasswordTextInputLayout);
        private DrawableImageAndTextButton SignUpWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithGoogleButton);
        private DrawableImageAndTextButton SignUpWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithFacebookButton);
        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.LogoImageView);
        private TextView OrContinueWithTextView => FindViewById<TextView>(Resource.Id.OrContinueWithTextView);
        private TextView PrivacyPolicyTextView => FindViewById<TextView>(Resource.Id.PrivacyPolicyTextView);
        private Button SignUpButton => FindViewById<Button>(Resource.Id.SignUpButton);
        private HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(Resource.Id.LogInHyperlink);
        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);
        private FrameLayout SocialButtonsContainer => FindViewById<FrameLayout>(Resource.Id.SocialButtonsContainer);
    }
}
