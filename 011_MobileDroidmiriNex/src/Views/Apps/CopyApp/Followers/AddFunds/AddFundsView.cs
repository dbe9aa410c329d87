/*
 * Fragment for adding funds to a copy account, with an amount field, equity and available funds
 * labels, a source account selector and an add-funds button. Each control is looked up by resource
 * id when its property is read, and CreateBindings ties each control to the view model. The main
 * container and the progress bar are bound to IsInitialized in opposite ways, so one of them is
 * shown while the other is hidden. Prebind disables the button and asks for binding after
 * OnCreateView; Localize fills in the static texts.
 */
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Converters;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AddFunds
{
    public class AddFundsView : BaseFullScreenFragment<IAddFundsViewModel>
    {
        /// <summary>
        /// Each of these properties calls FindViewById on every read instead of caching the view,
        /// so it returns a usable view only once the layout is inflated.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.title_view);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amount_numeric_control);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.info_image_view);
        private Button AddFundsButton => FindViewById<Button>(Resource.Id.add_funds_button);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warning_message_text_view);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equity_text_view);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.available_funds_text_view);
        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.amount_title_text_view);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.currency_name_text_view);
        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.account_selector);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.main_container);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);

        protected override int LayoutId => Resource.Layout.fr_add_funds;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IAddFundsViewModel>, IAddFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The amount is bound two-way with validation, so the user's edits flow back into
            // vm.Amount. Its allowed decimal places follow the currency digits, so a value of 2
            // limits input to two digits after the dot.
            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount, mode: BindingMode.TwoWay)
                .BindProperty(
                    AmountNumericControl,
                    v => v.MaxDigitsAfterDot,
                    vm => vm.CurrencyDigitsViewModel.Value,
                    mode: BindingMode.OneWay)
                .BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindClickAndEnability(AddFundsButton, vm => vm.AddFundsCommand)
                .BindClickAndEnability(InfoImageView, vm => vm.OpenAmountTooltipCommand)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value,
                          StringFormatConverter.Instance,
                          LocalizedStrings.MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindOneWay(AvailableFundsTextView,
                            (v, value) => v.Text = LocalizedStrings.MobileStrings.Copy_AddFunds_AvailableFundsTemplate.Format(value),
                            vm => vm.AvailableFundsString);

            // The account selector gets its own view model as its data context, and its item
            // binding is handled by the selector view.
            bindingSet.BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel);

            // With IsInitialized false the progress bar shows and the content is hidden; when it
            // turns true the two swap.
            bindingSet
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Runs after the layout exists, because AmountNumericControl is looked up in the
            // inflated view.
            AmountNumericControl.RemoveEditTextUnderline();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These texts are set once here, not bound, so they change only when Localize runs
            // again.
            WarningMessageTextView.Text = LocalizedStrings.MobileStrings.Copy_AddFunds_WarningMessage;
            AmountTitleTextView.Text = LocalizedStrings.MobileStrings.Copy_AddFunds_AmountToAdd;
            AddFundsButton.Text = LocalizedStrings.MobileStrings.AddFunds;
            AccountSelector.Hint = LocalizedStrings.MobileStrings.FromAccount;
        }

        /// <summary>
        /// The button is disabled before any binding exists, and CreateBindings later ties its
        /// enabled state to AddFundsCommand.
        /// </summary>
        public override BindMode Prebind(IAddFundsViewModel viewModel)
        {
            base.Prebind(viewModel);

            AddFundsButton.Enabled = false;

            // Binding is asked to happen after OnCreateView, when the controls that CreateBindings
            // looks up already exist.
            return BindMode.AfterOnCreateView;
        }
    }
}
