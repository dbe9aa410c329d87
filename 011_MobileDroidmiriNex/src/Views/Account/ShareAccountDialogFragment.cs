/*
 * Two-step dialog for sharing an account: the user enters an email or ID, presses Next, and then
 * shares. IsNextStep drives the switch between the steps. The title and description come from the
 * view model, while button texts and the input hint come from localized strings.
 */
using Android.Views;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Account
{
    public sealed class ShareAccountDialogFragment : BaseDialogFragment<IShareAccountDialogViewModel>
    {
        protected override bool IsTouchOutsideCancelable => true;

        [UsedImplicitly]
        public ShareAccountDialogFragment()
        { }

        protected override int LayoutId => Resource.Layout.share_account_dialog;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IShareAccountDialogViewModel>, IShareAccountDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Before the next step, the input and Next are visible and Share is hidden. Once
            // IsNextStep is true this flips, so only Share and Cancel remain.
            bindingSet
                .BindInvertedVisibility(EmailOrIdTextInputLayout, vm => vm.IsNextStep)
                .BindTextInputLayout(EmailOrIdTextInputLayout, vm => vm.EmailOrId)
                .BindClickAndEnability(CancelButton, vm => vm.CancelCommand)
                .BindVisibility(ShareButton, vm => vm.IsNextStep)
                .BindClickAndEnability(ShareButton, vm => vm.ShareCommand)
                .BindInvertedVisibility(NextButton, vm => vm.IsNextStep)
                .BindClickAndEnability(NextButton, vm => vm.SwitchToNextStepCommand);

            // A tap outside the dialog runs CancelCommand, like the Cancel button.
            bindingSet.Bind(this).For("TouchedOutside").To(vm => vm.CancelCommand);
            // The title and description are bound rather than set in Localize, so their text
            // follows the view model.
            bindingSet
                .BindText(HeaderTextView, vm => vm.Title)
                .BindText(DescriptionTextView, vm => vm.Description);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The hint is set on the input layout rather than on an inner edit text.
            EmailOrIdTextInputLayout.Hint = Mobile.LocalizedStrings.MobileStrings.EnterEmailOrMiriNexId;
            ShareButton.Text = Mobile.LocalizedStrings.MobileStrings.SharedAccess_ShareAccess;
            CancelButton.Text = Mobile.LocalizedStrings.MobileStrings.Cancel;
            NextButton.Text = Mobile.LocalizedStrings.MobileStrings.Next;
        }

        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.invite_title_share_dialog_title_text_view);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.invite_description_share_dialog_description_text_view);

        private TextInputLayout EmailOrIdTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.email_or_id_share_dialog_text_input_layout);

        private Button CancelButton => FindViewById<Button>(Resource.Id.share_dialog_cancel_button);
        private Button ShareButton => FindViewById<Button>(Resource.Id.share_dialog_share_button);
        private Button NextButton => FindViewById<Button>(Resource.Id.next_share_dialog_button);
    }
}
