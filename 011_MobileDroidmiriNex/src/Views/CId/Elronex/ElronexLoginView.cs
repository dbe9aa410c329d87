/*
 * Full-screen login fragment that shows its own layout and connects the remember-password
 * checkbox, the forgot-password link, the login, demo and live buttons, the EmailOrCtid and
 * password fields, the logo and a language selector to the view model. Localize writes the fixed
 * captions and hints from MobileStrings separately. Both overrides run the base implementation
 * first. Every control is reached through the lookup properties at the end of the class.
 */
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Elronex;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexLoginView : BaseFullScreenFragment<ElronexLoginViewModel>
    {
        protected override int LayoutId => Resource.Layout.ElronexLoginView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ElronexLoginViewModel>, ElronexLoginViewModel> bindingSet)
        {
            // The base bindings are created before the ones added here, so this override only
            // extends them and does not replace them.
            base.CreateBindings(view, bindingSet);

            // Each Bind call returns the set, which lets the bindings chain. The logo image is
            // clickable and runs TroubleshootingClickCommand. The language selector gets its whole
            // view model as data context rather than single property bindings.
            bindingSet
                .BindChecked(RememberPasswordCheckBox, model => model.RememberPassword)
                .BindClickAndEnability(ForgotPasswordHyperlink, model => model.ForgotPasswordCommand)
                .BindClickAndEnability(LoginButton, model => model.LoginCommand)
                .BindClickAndEnability(CreateDemoAccountButton, model => model.CreateDemoAccountCommand)
                .BindClickAndEnability(CreateLiveAccountButton, model => model.CreateLiveAccountCommand)
                .BindTextWithValidation(EmailTextInputLayout, model => model.EmailOrCtid)
                .BindTextWithValidation(PasswordTextInputLayout, model => model.Password)
                .BindClickAndEnability(LogoView, model => model.TroubleshootingClickCommand)
                .BindDataContext(SelectLanguageControl, vm => vm.SelectLanguageControlViewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only fixed captions and hints are set here. Anything that follows the view model's
            // state comes through the bindings instead.
            CreateDemoAccountButton.Text = MobileStrings.Demo;
            CreateLiveAccountButton.Text = MobileStrings.Live;
            RememberPasswordCheckBox.Text = MobileStrings.RememberPassword;
            ForgotPasswordHyperlink.Text = MobileStrings.CIdLogin_Forgot_;
            LoginButton.Text = MobileStrings.Log_In;
            DoNotHaveAnAccountTextView.Text = MobileStrings.ElronexLoginView_DoNotHaveAnAccountYet_;
            EmailTextInputLayout.Hint = MobileStrings.Email;
            PasswordTextInputLayout.Hint = MobileStrings.Password;
        }

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the view. These
        /// properties can therefore only be used once the layout from LayoutId is present.
        /// </summary>
        MaterialButton CreateDemoAccountButton => FindViewById<MaterialButton>(2131231974);
        MaterialButton CreateLiveAccountButton => FindViewById<MaterialButton>(2131231989);
        CheckBox RememberPasswordCheckBox => FindViewById<CheckBox>(2131233298);
        HyperlinkView ForgotPasswordHyperlink => FindViewById<HyperlinkView>(2131232525);
        Button LoginButton => FindViewById<Button>(2131232708);
        TextInputLayout EmailTextInputLayout => FindViewById<TextInputLayout>(2131232642);
        TextInputLayout PasswordTextInputLayout => FindViewById<TextInputLayout>(2131232643);
        ImageView LogoView => FindViewById<ImageView>(2131232711);
        TextView DoNotHaveAnAccountTextView => FindViewById<TextView>(2131232272);
        SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(2131232644);
    }
}
