/*
 * Builds the live account creation form from account_view_live_account_form and binds it to an
 * ICreateLiveAccountFormViewModel. It follows the same steps as the demo form, except that there
 * is no deposit spinner. CreateBindings wires the create button, the advanced settings subview,
 * the summary and the currency combo box. OnLayoutReady sets the currency item renderers, and
 * Localize sets the title and the button label. Every view property runs FindViewById on each
 * access.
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
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Live;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Registered under a fixed Java name, so layout XML can reference this view; the inflation
    /// constructor below must keep its signature.
    /// </summary>
    [Register("ctrader." + nameof(CreateLiveAccountFormView))]
    public class CreateLiveAccountFormView
        : BindableConstraintView<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel>
    {
        public CreateLiveAccountFormView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #region ViewModel's Bindings

        protected override int LayoutId => Resource.Layout.account_view_live_account_form;

        protected override void CreateBindings(BindingDescriptionSet<CreateLiveAccountFormView, ICreateLiveAccountFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // BindClickAndEnability connects the button's click to CreateAccountCommand and its
            // enabled state to that command. The advanced settings subview takes
            // AdvancedAccountSettingsViewModel as its data context.
            bindingSet
                .BindClickAndEnability(CreateAccountButton, vm => vm.CreateAccountCommand)
                .BindDataContext(AdvancedAccountSettingsView, vm => vm.AdvancedAccountSettingsViewModel)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindComboBox(CurrencyComboBox, vm => vm.Currencies, vm => vm.Currency);
        }

        #endregion

        #region OnLayoutReady

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // The currency adapter gets separate factories for dropdown rows and for the collapsed
            // selected item, so each one can use its own layout.
            CurrencyComboBox.Adapter
                .SetDropdownItemViewCreator(CurrencyDropDownItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(CurrencySelectedItemView.CreateAndInitialize);
        }

        #endregion

        #region Localization

        protected override void Localize()
        {
            base.Localize();
            CurrencyTitleTextView.Text = MobileStrings.Currency;
            // The button text is the live variant, where the demo form uses OpenDemoAccount.
            CreateAccountButton.Text = MobileStrings.OpenLiveAccount;
        }

        #endregion

        #region Views

        private TextView CurrencyTitleTextView => FindViewById<TextView>(Resource.Id.currencyText);
        private Button CreateAccountButton => FindViewById<Button>(Resource.Id.createAccountButton);
        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.currencySelector);
        private AdvancedAccountSettingsView AdvancedAccountSettingsView => FindViewById<AdvancedAccountSettingsView>(Resource.Id.advancedAccountSettingsView);
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.summary);

        #endregion
    }
}
