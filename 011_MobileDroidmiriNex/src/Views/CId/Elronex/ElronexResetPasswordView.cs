/*
 * Full-screen fragment where the user asks for a password reset by entering an email. The view
 * model supplies the prompt above the field, and ResetPasswordCommand drives the button. The
 * explanatory line and the button caption are fixed localized strings set in Localize.
 */
using Android.Views;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId.Elronex;
using Android.Widget;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.CId.Elronex
{
    public class ElronexResetPasswordView : BaseFullScreenFragment<ElronexResetPasswordViewModel>
    {
        protected override int LayoutId => Resource.Layout.ElronexResetPasswordView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ElronexResetPasswordViewModel>, ElronexResetPasswordViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(PleaseEnterYourEmailTextViewTextView, model => model.PromptText)
                .BindTextWithValidation(TextInputLayout, model => model.Email)
                .BindClickAndEnability(ResetPasswordButton, model => model.ResetPasswordCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            TheResetLinkWillBeSentShortlyTextView.Text = MobileStrings.ElronexResetPasswordView_TheResetLinkWillBeSentShortly;
            ResetPasswordButton.Text = MobileStrings.ResetPassword;
            TextInputLayout.Hint = MobileStrings.Email;
        }

        /// <summary>
        /// Each control is looked up by numeric id on every access and is not cached.
        /// </summary>
        TextView PleaseEnterYourEmailTextViewTextView => FindViewById<TextView>(2131233067);
        TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(2131232662);
        Button ResetPasswordButton => FindViewById<Button>(2131233322);
        TextView TheResetLinkWillBeSentShortlyTextView => FindViewById<TextView>(2131233970);
    }
}
