/*
 * Shows a full-screen form for adding funds, binding an IAddFundsViewModel to the amount entry,
 * the equity and available-funds texts, a warning message, an account selector and a confirm
 * button. CreateBindings links the view model to each control. Localize fills in the fixed texts.
 * Prebind disables the button before any binding applies. Until the view model reports
 * IsInitialized, the form stays hidden and a progress bar is shown in its place. Every control is
 * found by its resource id in copy_add_funds each time it is used.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;
using Google.Android.Material.Button;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AddFunds
{
    public class AddFundsView : BaseFullScreenFragment<IAddFundsViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_add_funds;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IAddFundsViewModel>, IAddFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The amount is bound with validation, and its number of decimals follows
            // CurrencyDigitsViewModel.Value. The equity text goes through StringFormatConverter
            // with the equity template as its parameter.
            bindingSet
                .BindDataContext(TitleView, vm =>
                    vm.StrategyProviderTitleViewModel)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindClickAndEnability(AddFundsButton, vm => vm.AddFundsCommand)
                .BindClickAndEnability(InfoImageView, vm => vm.OpenAmountTooltipCommand)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindOneWay(AmountNumericControl,
                    (v, value) => {
                        // The hint is rebuilt whenever the selected account's deposit currency
                        // changes, and the currency is placed into the AmountToAdd_0 template
                        // through string.Format.
                        v.Hint = string.Format(MobileStrings.AmountToAdd_0, value);
                    }, vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency)
                .BindOneWay(AvailableFundsTextView,
                    (v, value) => {
                        // The available-funds string is placed into its localized template by the
                        // Format extension.
                        v.Text = MobileStrings.Copy_AddFunds_AvailableFundsTemplate.Format(value);
                    }, vm => vm.AvailableFundsString);

            // The selector gets its own data context, so its internal bindings resolve against
            // AccountSelectorViewModel rather than the add-funds view model.
            bindingSet.BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel);

            // These two bindings read the same flag in opposite ways, so only one of the form and
            // the progress bar is visible at any time.
            bindingSet
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // This runs once the layout exists, because the numeric control can only be found
            // after the layout is inflated.
            AmountNumericControl.AlignToEnd();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These texts are fixed, localized strings and are not bound to the view model.
            WarningMessageTextView.Text = MobileStrings.Copy_AddFunds_WarningMessage;
            AddFundsButton.Text = MobileStrings.AddFunds;
            AccountSelector.Hint = MobileStrings.FromAccount;
        }

        public override BindMode Prebind(IAddFundsViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The button starts disabled so it cannot be tapped before the command binding has set
            // its state.
            AddFundsButton.Enabled = false;

            return BindMode.ViewAndViewModel;
        }

        /// <summary>
        /// Each property calls FindViewById on every access and keeps no reference, so it only
        /// works after the layout has been inflated.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.title_view);
        private MaterialNumericControl AmountNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.amount_numeric_control);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.info_image_view);
        private MaterialButton AddFundsButton => FindViewById<MaterialButton>(Resource.Id.add_funds_material_button);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warning_message_text_view);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equity_text_view);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.available_funds_text_view);
        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.account_selector);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.main_container);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress);
    }
}
