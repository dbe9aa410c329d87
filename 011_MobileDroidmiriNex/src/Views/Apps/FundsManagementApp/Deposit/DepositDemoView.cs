/*
 * Deposit form for a demo account, bound to an IDepositDemoViewModel: an amount field, a comment
 * field, the account name, the balance and a submit button. CreateBindings connects each control
 * to the view model, with validation on the amount and comment inputs. Localize sets the fixed
 * captions that no binding supplies.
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
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// The Register attribute fixes the Java class name so layout XML can refer to this view, and
    /// the (Context, IAttributeSet) constructor is the one Android uses when inflating it from XML.
    /// </summary>
    [global::Android.Runtime.Register ("ctrader.DepositDemoView")]
    public class DepositDemoView : BindableView<DepositDemoView, IDepositDemoViewModel>
    {
        public DepositDemoView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.fundsmanagement_deposit_demo_module;

        protected override void CreateBindings(BindingDescriptionSet<DepositDemoView, IDepositDemoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The amount hint is built by passing DepositCurrencyName through
            // StringFormatConverter with the localized template as its parameter, so the currency
            // name fills the template's placeholder and the hint follows currency changes.
            // ApplyCommand drives both the submit button's click and its enabled state. The
            // balance text comes from BalanceFormatted, while its colour comes from the raw
            // BalanceAmount passed through a converter built with this view. MaxDigitsAfterDot
            // follows AssetDigitsViewModel.Value, tying the amount field's decimal digits to the
            // asset.
            bindingSet.BindProperty(AmountNumericControl, v => v.Hint,
                    vm => vm.DepositCurrencyName, StringFormatConverter.Instance, MobileStrings.AmountToDeposit_Bracket_0_Bracket)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindTextWithValidation(CommentTextInputLayout, vm => vm.Comment).BindClickAndEnability(SubmitButton, vm => vm.ApplyCommand)
                .BindText(AvailableForDepositValue, vm => vm.BalanceFormatted).BindText(AccountValue, vm => vm.Account).BindTextColor(AvailableForDepositValue, vm => vm.BalanceAmount, new ZeroAndPositiveToGreenNegativeToRedColorConverter(this))
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigitsViewModel.Value);
        }

        protected override void Localize()
        {
            base.Localize();
            // The comment hint reuses the localized string that the withdrawal form also uses for
            // its comment field.
            CommentTextInputLayout.Hint = MobileStrings.FundsManagement_Withdrawal_CommentTitle;
            AccountTitle.Text = MobileStrings.Account;
            SubmitButton.Text = MobileStrings.DepositAsVerb;
            BalanceTitle.Text = MobileStrings.BalanceColon;
        }

        private TextView AccountTitle => FindViewById<TextView>(Resource.Id.fundsmanagement_deposit_account_value_title);

        private TextView AccountValue => FindViewById<TextView>(Resource.Id.fundsmanagement_deposit_account_value);

        private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.fundsmanagement_deposit_comment_textlayout);

        private MaterialNumericControl AmountNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.fundsmanagement_deposit_amount_numeric_edit_text);

        private TextView AvailableForDepositValue => FindViewById<TextView>(Resource.Id.fundsmanagement_deposit_available_amount_value);

        private TextView BalanceTitle => FindViewById<TextView>(Resource.Id.fundsmanagement_deposit_available_amount_title);

        private Button SubmitButton => FindViewById<Button>(Resource.Id.fundsmanagement_deposit_submit_button);
    }
}
