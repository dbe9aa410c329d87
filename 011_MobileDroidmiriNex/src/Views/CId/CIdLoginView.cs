/*
 * Sets up the login screen in the same shape as the sign-up screen. LayoutId picks the layout,
 * CreateBindings connects widgets to CIdLoginViewModel, and Localize sets their text. Besides the
 * email, password, social and language widgets, it adds a "keep me logged in" checkbox with a
 * two-way binding, a forgot-password link, and a link that runs ShowHubCreateAccountViewCommand.
 * Widgets are found by resource ID on each property read.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId;

namespace Mobile.Droid.miriNex.Views.CId
{
    public class CIdLoginView : BaseFullScreenFragment<CIdLoginViewModel>
    {
        protected override int LayoutId => Resource.Layout.CIdLoginView;

        private TextView ProductNameTextView => this.FindViewById<TextView>(Resource.Id.ProductNameTextView);
        private TextInputLayout EmailOrMiriNexIdTextInputLayout => this.FindViewById<TextInputLayout>(Resource.Id.EmailOrMiriNexIdTextInputLayout);
        private TextInputLayout PasswordTextInputLayout => this.FindViewById<TextInputLayout>(Resource.Id.PasswordTextInputLayout);
        /// <summary>
        /// The Google and Facebook properties look up the SignUpWith resource IDs, the same IDs the
        /// sign-up screen uses. The login layout therefore has to define its social buttons under
        /// those IDs for these lookups to find them.
        /// </summary>
        private DrawableImageAndTextButton LoginWithGoogleButton => this.FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithGoogleButton);
        private DrawableImageAndTextButton LoginWithFacebookButton => this.FindViewById<DrawableImageAndTextButton>(Resource.Id.SignUpWithFacebookButton);
        private ImageView LogoImageView => this.FindViewById<ImageView>(Resource.Id.LogoImageView);
        private TextView OrContinueWithTextView => this.FindViewById<TextView>(Resource.Id.OrContinueWithTextView);
        private CheckBox KeepMeLoggedInCheckBox => this.FindViewById<CheckBox>(Resource.Id.KeepMeLoggedInCheckBox);
        private HyperlinkView ForgotPasswordHyperlink => this.FindViewById<HyperlinkView>(Resource.Id.ForgotPasswordHyperlink);
        private Button LoginButton => this.FindViewById<Button>(Resource.Id.LoginButton);
        private HyperlinkView CreateANewAccountHyperlinkView => this.FindViewById<HyperlinkView>(Resource.Id.CreateANewAccountHyperlink);
        private SelectLanguageControl SelectLanguageControl => this.FindViewById<SelectLanguageControl>(Resource.Id.SelectLanguageControl);
        private FrameLayout SocialButtonsContainer => this.FindViewById<FrameLayout>(Resource.Id.SocialButtonsContainer);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CIdLoginViewModel>, CIdLoginViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The property here is EmailOrCtid, not EmailOrMiriNexId as on the sign-up screen,
            // because the two view models name the field differently.
            bindingSet.BindTextWithValidation(EmailOrMiriNexIdTextInputLayout, model => model.EmailOrCtid);
            bindingSet.BindTextWithValidation(PasswordTextInputLayout, model => model.Password);

            // TwoWay means ticking the box writes IsKeepMeLoggedInSelected back into the view
            // model, and a change made in the view model also updates the box.
            bindingSet.BindChecked(KeepMeLoggedInCheckBox, vm => vm.IsKeepMeLoggedInSelected, BindingMode.TwoWay);
            bindingSet.BindText(ProductNameTextView, vm => vm.ProductName);
            bindingSet.BindClickAndEnability(LoginButton, vm => vm.LoginCommand);
            // Navigation from this screen to account creation, and to password recovery below,
            // goes through view model commands. The view only binds clicks and enabled state.
            bindingSet.BindClickAndEnability(CreateANewAccountHyperlinkView, vm => vm.ShowHubCreateAccountViewCommand);
            bindingSet.BindClickAndEnability(ForgotPasswordHyperlink, vm => vm.ForgotPasswordCommand);
            
            // As on the sign-up screen, each provider's command controls click and enabled state,
            // while its own flag controls whether that button is visible at all.
            bindingSet.BindClickAndEnability(LoginWithGoogleButton, vm => vm.LoginWithGoogleCommand);
            bindingSet.BindVisibility(LoginWithGoogleButton, vm => vm.IsGoogleAuthEnabled);
            bindingSet.BindClickAndEnability(LoginWithFacebookButton, vm => vm.LoginWithFacebookCommand);
            bindingSet.BindVisibility(LoginWithFacebookButton, vm => vm.IsFacebookAuthEnabled);
            
            bindingSet.BindClickAndEnability(LogoImageView, vm => vm.TroubleshootingClickCommand);
            
            // The language picker binds against the nested SelectLanguageControlViewModel rather
            // than the login view model.
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);

            // The social container and the "or continue with" label share one flag, so they appear
            // and disappear together.
            bindingSet.BindVisibility(SocialButtonsContainer, vm => vm.IsSocialAuthEnabled);
            bindingSet.BindVisibility(OrContinueWithTextView, vm => vm.IsSocialAuthEnabled);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The hint asks for an email or ID, which matches the EmailOrCtid property it is bound
            // to. The sign-up screen asks for an email only.
            EmailOrMiriNexIdTextInputLayout.Hint = MobileStrings.CTID_EnterYourEmailOrCTID;
            // The create-account link reuses the sign-up button's CTID_Create_0 template with
            // MiriNexIdName filled in, so both screens show the same create wording.
            CreateANewAccountHyperlinkView.Text = MobileStrings.CTID_Create_0.Format(((IBuildConfiguration)DroidBuildConfiguration.Instance).MiriNexIdName);
            PasswordTextInputLayout.Hint = MobileStrings.CTID_EnterYourPassword;
            KeepMeLoggedInCheckBox.Text = MobileStrings.KeepMeLoggedIn;
            LoginButton.Text = MobileStrings.Log_In;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
            // Provider names stay fixed literals and are not localized.
            LoginWithGoogleButton.Text = "Google";
            LoginWithFacebookButton.Text = "Facebook";
            // The product name gets no text here because it comes from the ProductName binding.
            // This screen has no privacy policy text to set.
            ForgotPasswordHyperlink.Text = MobileStrings.ForgotPassword;
        }
    }
}
