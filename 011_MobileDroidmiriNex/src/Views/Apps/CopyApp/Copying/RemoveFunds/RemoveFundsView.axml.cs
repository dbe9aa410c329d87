/*
 * Builds the full-screen form for taking money out of a copy account. It inflates its layout,
 * binds each control to an IRemoveFundsViewModel, and fills fixed labels from MobileStrings.
 * CreateBindings wires the amount input, fee texts, tooltip buttons, warnings, account selector
 * and remove command to view-model members, while Localize sets texts that do not change. Prebind
 * disables the remove button before binding and asks for a one-time bind mode. The main content
 * and the spinner both follow IsInitialized, so exactly one of them is visible at a time.
 */
using Android.Views;
using Android.Widget;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using static Mobile.Droid.miriNex.Resource.Layout;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.LocalizedStrings;
using View = Android.Views.View;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector;
using Mobile.Droid.miriNex.Views.Main;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RemoveFunds
{
    /// <summary>
    /// Fragment typed to IRemoveFundsViewModel; it overrides the base lifecycle hooks below and
    /// uses the inherited FindViewById for every control lookup.
    /// </summary>
    public class RemoveFundsView : BaseFullScreenFragment<IRemoveFundsViewModel>
    {
        protected override int LayoutId => fragment_copy_remove_funds;
        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of caching the view,
        /// so they depend on the LayoutId layout having been inflated already.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.titleView);
        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.accountSelector);
        private MaterialNumericControl AmountNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.amountNumericControl);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.feesToBeChargedTitleTextView);
        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.performanceFeeTitleTextView);
        private TextView AvailableToRemoveTitleTextView => FindViewById<TextView>(Resource.Id.availableToRemoveTitleTextView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.performanceFeeValueString);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.performanceFeeInfoButton);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.managementFeeTitleTextView);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.managementFeeValueString);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.managementFeeInfoButton);
        private ImageView RemoveFundsInfoButton  => FindViewById<ImageView>(Resource.Id.removeFundsInfoButton);
        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warningMessageAboutMarginLevelTextView);
        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.warningMessageAboutDeactivateStopLossTextView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.warningMessageAboutDeactivateStopLossInfoButton);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.warningMessageAboutDeactivateStopLossLayout);
        private Button RemoveFundsButton => FindViewById<Button>(Resource.Id.removeFundsButton);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equityTextView);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.mainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

        /// <summary>
        /// Base bindings are created first; after that, every Bind call returns the binding set,
        /// which lets all the view's bindings be written as a single chain.
        /// </summary>
        protected override void CreateBindings(View view, BindingContext.BindingDescriptionSet<BaseFragment<IRemoveFundsViewModel>, IRemoveFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The amount field is bound with validation to Amount. Its allowed decimal places
            // follow CurrencyDigitsViewModel.Value. Its hint is rebuilt from the AmountToRemove_0
            // template each time CurrencyNameViewModel.Value changes, with the currency name as
            // the template argument.
            bindingSet.BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindOneWay(AmountNumericControl, (v, value) => v.Hint = MobileStrings.AmountToRemove_0.Format(value), vm => vm.CurrencyNameViewModel.Value)
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString)
                .BindClickAndEnability(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand)
                .BindClickAndEnability(RemoveFundsInfoButton, vm => vm.RemoveFundsInfoTooltipCommand)
                .BindText(ManagementFeeValueString, vm => vm.ManagementFeeString)
                .BindClickAndEnability(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand)
                .BindClickAndEnability(RemoveFundsButton, vm => vm.RemoveFundsCommand)
                .BindText(AvailableToRemoveTitleTextView, vm => vm.AvailableToRemoveString, StringFormatConverter.Instance, MobileStrings.Copy_RemoveFunds_AvailableToRemove__0)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageAboutDeactivatedOfStopLossVisible.Value, value => value == true)
                .BindClickAndEnability(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand)
                .BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel)
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // This runs after the base has created the layout, so the numeric control exists when
            // its content is aligned to the end.
            AmountNumericControl.AlignToEnd();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These labels are one-time texts rather than bindings; they are set once when the
            // view is localized and are not updated afterwards.
            FeesToBeChargedTitleTextView.Text = MobileStrings.Copy_FeesToBeChargedTitle;
            PerformanceFeeTitleTextView.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = MobileStrings.ManagementFeeColon;
            WarningMessageTextView.Text = MobileStrings.Copy_RemoveFundsWarningText;
            WarningMessageAboutDeactivateStopLossTextView.Text = MobileStrings.YourEquityStopLossWillBeRemoved;
            RemoveFundsButton.Text = MobileStrings.RemoveFunds;
            AccountSelector.Hint = MobileStrings.ToAccount;
        }

        public override BindMode Prebind(IRemoveFundsViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The remove button starts disabled before any binding runs. After that, its enabled
            // state is left to the click-and-enability binding on RemoveFundsCommand set up in
            // CreateBindings.
            RemoveFundsButton.Enabled = false;

            // The base result is discarded, and this view always reports BindMode.Once.
            return BindMode.Once;
        }
    }
}
