/*
 * Full-screen contact form fragment. It inflates the ContactFormView layout and binds the email
 * and comment inputs, a consent check box, the send button and a privacy policy link to
 * ContactFormViewModel. It then fills every label and hint with localized strings. CreateBindings
 * and Localize both call their base versions first and then work on controls found by id through
 * the properties below.
 */
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings.ContactForm;
using System.Linq.Expressions;
using Android.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Settings.ContactForm
{
    public class ContactFormView : BaseFullScreenFragment<ContactFormViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.ContactFormView;

        /// <summary>
        /// Each property calls FindViewById on every access instead of storing the control.
        /// </summary>
        private TextView InfoTextView => this.FindViewById<TextView>(Resource.Id.InfoTextView);

        private TextInputLayout EmailTextInputLayout => this.FindViewById<TextInputLayout>(Resource.Id.EmailTextInputLayout);

        private TextInputLayout CommentTextInputLayout => this.FindViewById<TextInputLayout>(Resource.Id.CommentTextInputLayout);

        private CheckBox CheckBox => this.FindViewById<CheckBox>(Resource.Id.CheckBox);

        private Button SendButton => this.FindViewById<Button>(Resource.Id.SendButton);

        private HyperlinkView PrivacyPolicyHyperlinkView => this.FindViewById<HyperlinkView>(Resource.Id.PrivacyPolicyHyperlinkView);

        #endregion

        #region Methods

        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseFragment<ContactFormViewModel>, ContactFormViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // All five bindings are chained on the one binding set passed in. The send button is
            // bound through SendCommand for both its click and its enabled state. Consent uses
            // OneWayToSource, so ticking the box writes to the view model, but a change to Consent
            // made in the view model does not move the box.
            bindingSet
                .BindTextInputLayout<BaseFragment<ContactFormViewModel>, ContactFormViewModel>(
                    EmailTextInputLayout,
                    model => model.Email)
                .BindTextInputLayout<BaseFragment<ContactFormViewModel>, ContactFormViewModel>(
                    CommentTextInputLayout,
                    model => model.Comment)
                .BindChecked<BaseFragment<ContactFormViewModel>, ContactFormViewModel, CheckBox>(
                    CheckBox,
                    model => model.Consent,
                    BindingMode.OneWayToSource)
                .BindClickAndEnability<BaseFragment<ContactFormViewModel>, ContactFormViewModel>(
                    SendButton,
                    model => model.SendCommand)
                .BindClick<BaseFragment<ContactFormViewModel>, ContactFormViewModel>(
                    PrivacyPolicyHyperlinkView,
                    model => model.OpenPrivacyPolicyCommand);
        }

        /// <summary>
        /// The hints go on the TextInputLayout wrappers, not on the edit fields inside them.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            InfoTextView.Text = MobileStrings.NotFinancialAdviserDisclaimer;
            EmailTextInputLayout.Hint = MobileStrings.Email;
            CommentTextInputLayout.Hint = MobileStrings.Comment;
            CheckBox.Text = MobileStrings.DataConsentCheckboxLabel;
            SendButton.Text = MobileStrings.Send;
            PrivacyPolicyHyperlinkView.Text = MobileStrings.PrivacyPolicy;
        }

        #endregion
    }
}
