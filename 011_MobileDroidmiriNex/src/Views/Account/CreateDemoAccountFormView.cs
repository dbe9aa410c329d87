/*
 * Builds the demo account creation form by inflating account_view_demo_account_form and tying its
 * controls to an ICreateDemoAccountFormViewModel. CreateBindings connects the currency combo box,
 * the deposit spinner, the create button, the advanced settings subview and the summary text to
 * the view model. OnLayoutReady then sets up how currency items and deposit amounts are drawn, and
 * Localize fills in the static texts. Each view property calls FindViewById again on every access,
 * so it only returns a control once the layout is inflated.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java name, so layout XML can declare this
    /// view under that name.
    /// </summary>
    [Register("ctrader." + nameof(CreateDemoAccountFormView))]
    public class CreateDemoAccountFormView
        : BindableConstraintView<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel>
    {
        /// <summary>
        /// Android calls this constructor when it inflates the view from XML, so it must keep this
        /// exact signature.
        /// </summary>
        public CreateDemoAccountFormView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #region ViewModel's Bindings

        protected override int LayoutId => Resource.Layout.account_view_demo_account_form;

        protected override void CreateBindings(BindingDescriptionSet<CreateDemoAccountFormView, ICreateDemoAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The combo box gets its list from Currencies, and its selected item is bound to
            // Currency.
            bindingSet.BindComboBox(CurrencyComboBox, vm => vm.Currencies, vm => vm.Currency);
            // Two properties of the deposit spinner are bound in one chain: its dropdown list
            // comes from the predefined amounts and its current amount from
            // DepositViewModel.Value.
            bindingSet
                .BindProperty(DepositSpinner, v => v.ItemsSource, vm => vm.DepositViewModel.PredefinedValues)
                .BindProperty(DepositSpinner, v => v.Value, vm => vm.DepositViewModel.Value);
            // Only the ErrorType.Value entry of the deposit errors is shown on the spinner, so any
            // other error types on DepositViewModel do not appear here.
            bindingSet.BindProperty(DepositSpinner, v => v.Error, vm => vm.DepositViewModel.Errors[ErrorType.Value]);
            bindingSet
                .BindClickAndEnability(CreateAccountButton, vm => vm.CreateAccountCommand)
                .BindDataContext(AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel)
                .BindText(SummaryTextView, vm => vm.Summary);
        }

        #endregion

        #region OnLayoutReady

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            CurrencyComboBox.Adapter
                .SetDropdownItemViewCreator(CurrencyDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(CurrencySelectedItemView.CreateAndInitialize);
            // Deposit items are shown as plain text formatted by DecimalToStringConverter, and 8
            // is passed as the limit to SetMaxDigitsAfterDot.
            DepositSpinner.Adapter.SetPlainTextItemView(DecimalToStringConverter.Instance);
            DepositSpinner.SetMaxDigitsAfterDot(8);
        }

        #endregion

        #region Localization

        protected override void Localize()
        {
            base.Localize();
            // The deposit hint is the localized Balance string, not a deposit label.
            DepositSpinner?.SetHint(MobileStrings.Balance);
            DepositSpinner?.SetInaccurateDigits();
            CurrencyTitleTextView.Text = MobileStrings.Currency;
            CreateAccountButton.Text = MobileStrings.OpenDemoAccount;
        }

        #endregion

        #region Views

        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.currencyText);
        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.createAccountButton);
        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.currencySelector);
        private EditableBindableSpinner DepositSpinner => FindViewById<EditableBindableSpinner>(Resource.Id.deposit);
        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advancedAccountSettingsView);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summary);

        #endregion
    }
}
