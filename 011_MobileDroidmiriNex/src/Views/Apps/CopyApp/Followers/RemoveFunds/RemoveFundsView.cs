/*
 * Fragment for moving funds out of a copy account. The user enters an amount, chooses a target
 * account, and sees fees, the available amount, equity and warnings, all bound to
 * IRemoveFundsViewModel. Prebind disables the remove button and asks for binding after load.
 * CreateBindings then wires each control to the view model, while Localize fills the fixed labels
 * once. The main container and a progress bar swap visibility on IsInitialized, so the form only
 * shows once the view model reports it is ready.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Converters;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RemoveFunds
{
    public class RemoveFundsView : BaseFullScreenFragment<IRemoveFundsViewModel>
    {
        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching the view,
        /// so they only resolve once the fragment's layout exists.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.accountSelectorView);
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.RemoveAmountNumericControl);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyNameTextView);
        private TextView AmountToRemoveTextView => FindViewById<TextView>(Resource.Id.AmountToRemoveTextView);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.FeesToBeChargedTitleTextView);
        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeTitle);
        private TextView AvailableToRemoveTitleTextView => FindViewById<TextView>(Resource.Id.AvailableToRemoveTextView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.PerformanceFeeValueString);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.InfoPerformanceFeeButton);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.ManagementFeeTitle);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.ManagementFeeValueString);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.InfoManagementFeeButton);
        private ImageView RemoveFundsInfoButton => FindViewById<ImageView>(Resource.Id.InfoRemoveFundsButton);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.WarningMessageTextView);
        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.WarningMessageAboutDeactivateStopLossTextView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.InfoRemoveFundsWarningButton);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.WarningMessageAboutDeactivateEquityStopLossFrameLayout);
        private Button RemoveFundsButton => FindViewById<Button>(Resource.Id.removeFundsButton);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.EquityTextView);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);


        protected override int LayoutId => Resource.Layout.remove_funds_view;

        /// <summary>
        /// Binds only the parts that change at runtime; labels that never change are set once in
        /// Localize.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IRemoveFundsViewModel>, IRemoveFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The amount control uses the validating binding, so the view model's validation state
            // for Amount travels with the entered value.
            bindingSet.BindNumericWithValidation(AmountNumericControl,
                vm => vm.Amount);

            // Limits the decimals the user may type to the precision the view model gives for the
            // selected currency.
            bindingSet.BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value);
            bindingSet.BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value);
            bindingSet.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);
            bindingSet.BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString);
            // Each info button's click and enabled state follow its tooltip command, so a button
            // is disabled whenever its command cannot run.
            bindingSet.BindClickAndEnability(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand);
            bindingSet.BindClickAndEnability(RemoveFundsInfoButton, vm => vm.RemoveFundsInfoTooltipCommand);
            bindingSet.BindText(ManagementFeeValueString, vm => vm.ManagementFeeString);
            bindingSet.BindClickAndEnability(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand);
            bindingSet.BindClickAndEnability(RemoveFundsButton, vm => vm.RemoveFundsCommand);
            // StringFormatConverter puts the available amount into the localized template, so the
            // surrounding wording comes from the resources and not from the view model.
            bindingSet.BindText(AvailableToRemoveTitleTextView, vm => vm.AvailableToRemoveString,
                StringFormatConverter.Instance, MobileStrings.Copy_RemoveFunds_AvailableToRemove__0);
            bindingSet.BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance,
                MobileStrings.Copy_AddFunds_EquityTemplate);
            bindingSet.BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible);
            // Visibility is shown only when the wrapped value equals true; any other value hides
            // the stop-loss warning.
            bindingSet.BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageAboutDeactivatedOfStopLossVisible.Value, value => value == true);
            bindingSet.BindClickAndEnability(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand);
            bindingSet.BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel);
            // Both bindings read the same IsInitialized flag, so exactly one of the form and the
            // spinner is visible at any moment.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized).BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Runs once the layout is inflated, because the numeric control has to exist before
            // its underline can be removed.
            AmountNumericControl.RemoveEditTextUnderline();
        }

        /// <summary>
        /// Static labels and the account selector hint are assigned directly from MobileStrings;
        /// only data-driven text is bound.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            AmountToRemoveTextView.Text = MobileStrings.AmountToRemove;
            FeesToBeChargedTitleTextView.Text = MobileStrings.Copy_FeesToBeChargedTitle;
            PerformanceFeeTitleTextView.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = MobileStrings.ManagementFeeColon;
            WarningMessageTextView.Text = MobileStrings.Copy_RemoveFundsWarningText;
            WarningMessageAboutDeactivateStopLossTextView.Text = MobileStrings.YourEquityStopLossWillBeRemoved;
            RemoveFundsButton.Text = MobileStrings.RemoveFunds;
            AccountSelector.Hint = MobileStrings.ToAccount;
        }

        /// <summary>
        /// The remove button starts disabled so it cannot be tapped before its command binding
        /// takes over its enabled state. BindMode.AfterLoad is returned to delay the bindings until
        /// after loading.
        /// </summary>
        public override BindMode Prebind(IRemoveFundsViewModel viewModel)
        {
            base.Prebind(viewModel);
            RemoveFundsButton.Enabled = false;

            return BindMode.AfterLoad;
        }
    }
}
