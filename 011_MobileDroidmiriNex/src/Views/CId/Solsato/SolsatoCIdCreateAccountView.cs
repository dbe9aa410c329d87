/*
 * Custom Android view for the account-creation form, shown from its own layout and bound to an
 * ISolsatoCIdCreateAccountViewModel. It wires the email-or-id, password and phone inputs with
 * validation, the sign-up button, a link back to login, and optional Google and Facebook buttons.
 * It then fills in hints and captions in Localize. The social buttons are null-checked in both
 * places because the layout may not contain them, while every other control is used as if present.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Solsato;
using JetBrains.Annotations;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    /// <summary>
    /// Register gives the class this Java name, so Android layouts can declare the view under it
    /// and the runtime can create it.
    /// </summary>
    [Register("mirinex.SolsatoCIdCreateAccountView")]
    public class SolsatoCIdCreateAccountView : BindableView<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel>
    {
        /// <summary>
        /// Used when the view is built in code. It passes a null attribute set, so no XML
        /// attributes apply.
        /// </summary>
        [UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Android calls this constructor when it creates the view from XML, passing the attributes
        /// declared there.
        /// </summary>
        [UsedImplicitly]
        public SolsatoCIdCreateAccountView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.SolsatoCIdCreateAccountView;

        protected override void CreateBindings(BindingDescriptionSet<SolsatoCIdCreateAccountView, ISolsatoCIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindTextWithValidation(EmailOrMiriNexIdTextInputLayout, vm => vm.EmailOrMiriNexId);
            bindingSet.BindTextWithValidation(PasswordTextInputLayout, vm => vm.Password);
            // The phone control is bound twice on the same set. Its text is bound with validation
            // to PhoneNumber, and its DefaultPhoneCode property is bound to the view model's
            // DefaultPhoneCode.
            bindingSet.BindTextWithValidation(PhoneDecoratedEditText, vm => vm.PhoneNumber)
                .BindProperty(PhoneDecoratedEditText, v => v.DefaultPhoneCode, vm => vm.DefaultPhoneCode);
            bindingSet.BindClickAndEnability(LogInHyperlink, vm => vm.ShowCIdLogInViewCommand);
            bindingSet.BindClickAndEnability(SignUpButton, vm => vm.SignUpCommand);

            // When the layout does not contain a social button, its command is simply left unbound
            // instead of being attached to a null control.
            if (LoginWithGoogleButton != null)
                bindingSet.BindClickAndEnability(LoginWithGoogleButton, vm => vm.LoginWithGoogleCommand);

            if (LoginWithFacebookButton != null)
                bindingSet.BindClickAndEnability(LoginWithFacebookButton, vm => vm.LoginWithFacebookCommand);
        }

        protected override void Localize()
        {
            base.Localize();

            EmailOrMiriNexIdTextInputLayout.Hint = MobileStrings.Email;
            LogInHyperlink.Text = MobileStrings.CTID_AlreadyHaveAnAccount;

            // These labels are fixed strings, not MobileStrings entries, so they read the same in
            // every language.
            if (LoginWithGoogleButton != null)
                LoginWithGoogleButton.Text = "Google";

            if (LoginWithFacebookButton != null)
                LoginWithFacebookButton.Text = "Facebook";

            PasswordTextInputLayout.Hint = MobileStrings.Password;
            PhoneDecoratedEditText.Hint = MobileStrings.PhoneNumber;
            OrContinueWithTextView.Text = MobileStrings.CTID_OrContinueWith;
            SignUpButton.Text = MobileStrings.CreateAccount;

            PrivacyPolicyTextView.Text = MobileStrings.CIdAuthorizationCreateAccountView_YouAcknowledgeUnderstandAndAccept;
        }

        /// <summary>
        /// Resource.Id constants locate each control, and the lookup repeats on every access. Each
        /// null check above therefore performs its own search before the property is read again.
        /// </summary>
        TextInputLayout EmailOrMiriNexIdTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.Solsato_CIdCreateAccountView_EmailOrMiriNexId_TextInputLayout);
        TextInputLayout PasswordTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.Solsato_CIdCreateAccountView_Password_TextInputLayout);
        SolsatoPhoneDecoratedEditText PhoneDecoratedEditText => FindViewById<SolsatoPhoneDecoratedEditText>(Resource.Id.Solsato_CIdCreateAccountView_PhoneDecoratedEditText);
        DrawableImageAndTextButton LoginWithFacebookButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.Solsato_CIdCreateAccountView_LoginWithFacebookButton);
        DrawableImageAndTextButton LoginWithGoogleButton => FindViewById<DrawableImageAndTextButton>(Resource.Id.Solsato_CIdCreateAccountView_LoginWithGoogleButton);
        HyperlinkView LogInHyperlink => FindViewById<HyperlinkView>(Resource.Id.Solsato_CIdCreateAccountView_LogInHyperlink);
        Android.Widget.Button SignUpButton => FindViewById<Android.Widget.Button>(Resource.Id.Solsato_CIdCreateAccountView_SignUpButton);
        Android.Widget.TextView OrContinueWithTextView => FindViewById<Android.Widget.TextView>(Resource.Id.Solsato_CIdCreateAccountView_OrContinueWithTextView);
        Android.Widget.TextView PrivacyPolicyTextView => FindViewById<Android.Widget.TextView>(Resource.Id.Solsato_CIdCreateAccountView_PrivacyPolicyTextView);
    }
}
