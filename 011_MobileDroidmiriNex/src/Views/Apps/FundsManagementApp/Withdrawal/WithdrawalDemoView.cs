/*
 * Withdrawal form for a demo account, laid out like the deposit form and bound to an
 * IWithdrawalDemoViewModel. It has amount and comment inputs with validation, the account name,
 * the amount available for withdrawal and a submit button. CreateBindings ties the controls to
 * view model properties and the apply command, and Localize sets the captions that stay fixed.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Registered under a fixed Java class name, with the inflation constructor, so layout XML can
    /// host this view.
    /// </summary>
    [global::Android.Runtime.Register ("ctrader.WithdrawalDemoView")]
    public class WithdrawalDemoView : BindableView<WithdrawalDemoView, IWithdrawalDemoViewModel>
    {
        public WithdrawalDemoView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.fundsmanagement_withdrawal_demo_module;

        protected override void CreateBindings(BindingDescriptionSet<WithdrawalDemoView, IWithdrawalDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The hint uses the view model's DepositCurrencyName, formatted into the withdrawal
            // amount template by StringFormatConverter, so a currency change updates the hint.
            // ApplyCommand controls both the submit button's click and its enabled state. The
            // available amount's text and colour come from two separate properties: the formatted
            // string, and the raw AvailableForWithdrawalAmount passed through a converter built
            // with this view. MaxDigitsAfterDot is bound to AssetDigitsViewModel.Value.
            bindingSet.BindProperty(AmountNumericControl, v => v.Hint,
                    vm => vm.DepositCurrencyName, StringFormatConverter.Instance, MobileStrings.FundsManagement_Withdrawal_AmountTitle_0)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindTextWithValidation(CommentTextInputLayout, vm => vm.Comment)
                .BindClickAndEnability(SubmitButton, vm => vm.ApplyCommand)
                .BindText(AvailableForWithdrawalValue, vm => vm.AvailableForWithdrawalFormatted)
                .BindText(AccountValue, vm => vm.Account)
                .BindTextColor(AvailableForWithdrawalValue, vm => vm.AvailableForWithdrawalAmount, new ZeroAndPositiveToGreenNegativeToRedColorConverter(this))
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigitsViewModel.Value);
        }

        protected override void Localize()
        {
            base.Localize();
            // The comment hint is the same localized string the deposit form uses.
            CommentTextInputLayout.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            AvailableForWithdrawalTitle.Text = MobileStrings.AvailableForWithdrawalColon;
            SubmitButton.Text = MobileStrings.WithdrawalAsVerb;
        }

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.fundsmanagement_withdrawal_account_value_title);

        private TextView AccountValue => FindViewById<TextView>(Resource.Id.fundsmanagement_withdrawal_account_value);

        private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.fundsmanagement_withdrawal_comment_layout);

        private MaterialNumericControl AmountNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.fundsmanagement_withdrawal_amount_numeric_edit_text);

        private TextView AvailableForWithdrawalValue => FindViewById<TextView>(Resource.Id.fundsmanagement_withdrawal_available_amount_value);

        private TextView AvailableForWithdrawalTitle => FindViewById<TextView>(Resource.Id.fundsmanagement_withdrawal_available_amount_title);

        private Button SubmitButton => FindViewById<Button>(Resource.Id.fundsmanagement_withdrawal_submit_button);
    }
}
