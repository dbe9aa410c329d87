/*
 * Dialog for requesting a password reset. It binds an email input and a description to the view
 * model, sends Close and outside taps to CancelCommand, and sends Reset Password to SubmitCommand.
 * Fixed texts are set in Localize. CreateView also listens for system UI visibility changes; once
 * one arrives while the view model reports the input focused, it focuses the email field and shows
 * the keyboard.
 */
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Android.Widget;
using Android.Graphics;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Android.OS;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class ForgotPasswordDialogFragment : BaseDialogFragment<IForgotPasswordDialogViewModel>
    {
        protected override bool IsTouchOutsideCancelable => true;

        [UsedImplicitly]
        public ForgotPasswordDialogFragment()
        { }

        protected override int LayoutId => Resource.Layout.forgot_password_dialog;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IForgotPasswordDialogViewModel>, IForgotPasswordDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindTextInputLayout(NameTextInputLayout, vm => vm.Email)
                .BindText(DescriptionTextView, model => model.Description);

            bindingSet
                .BindClickAndEnability(CloseButton, model => model.CancelCommand)
                .BindClickAndEnability(ResetPasswordButton, model => model.SubmitCommand)
                .BindEnabilityFromCommandExecutability(ResetPasswordButton, model => model.SubmitCommand);

            // Tapping outside the dialog cancels it through the same command as the Close button.
            bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Fixed texts come from localized strings, while the description is bound from the
            // view model.
            HeaderTextView.Text = MobileStrings.ForgotPassword;
            NameTextInputEditText.Hint = MobileStrings.Email;
            CloseButton.Text = MobileStrings.Close;
            ResetPasswordButton.Text = MobileStrings.ResetPassword;
        }

        protected override View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            var view = base.CreateView(inflater, container);

            if (view != null)
            {
                // Declared as a local function so it can unsubscribe itself by name after its
                // first effective run.
                void OnSystemUiVisibilityChange(object sender, View.SystemUiVisibilityChangeEventArgs e)
                {
                    // Until the view model reports the input focused, changes are ignored and the
                    // handler stays attached.
                    if (DataContext?.InputTextFocused != true)
                        return;

                    // Detaching first means the keyboard is requested at most once for this view.
                    view.SystemUiVisibilityChange -= OnSystemUiVisibilityChange;

                    // The null-conditional calls mean that if the edit text, its context or the
                    // input manager is missing, the focus or keyboard request is skipped.
                    NameTextInputEditText?.RequestFocus();
                    ((InputMethodManager)NameTextInputEditText?.Context?.GetSystemService(Android.Content.Context.InputMethodService))?.ShowSoftInput(NameTextInputEditText, ShowFlags.Implicit);
                }

                view.SystemUiVisibilityChange += OnSystemUiVisibilityChange;
            }

            return view;
        }

        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.forgot_password_dialog_title_text_view);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.forgot_password_dialog_description_text_view);

        /// <summary>
        /// The email binding targets the layout, while the inner edit text is used only for its
        /// hint, focus and the keyboard.
        /// </summary>
        private TextInputLayout NameTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.forgot_password_name_text_input_layout);
        private TextInputEditText NameTextInputEditText => FindViewById<TextInputEditText>(Resource.Id.forgot_password_login_name_text_input_edit_text);

        private Button CloseButton => FindViewById<Button>(Resource.Id.forgot_password_dialog_cancel_button);
        private Button ResetPasswordButton => FindViewById<Button>(Resource.Id.forgot_password_dialog_reset_password_button);
    }
}
