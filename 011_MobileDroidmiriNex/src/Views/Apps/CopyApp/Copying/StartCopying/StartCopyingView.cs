/*
 * Full-screen fragment where the user sets an amount and picks an account to start copying a
 * strategy, with fees, warnings and errors shown alongside. Each sub-view gets its own child view
 * model through BindDataContext, while this fragment binds the amount, the funds text, the buttons
 * and the visibility flags itself. IsInitialized swaps the progress bar for the main container,
 * and AccountSelectorViewModel.IsVisible swaps the start-copying group for the manage-accounts
 * group. Localize then fills the fixed texts and the EULA sentence.
 */
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Google.Android.Material.TextView;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying
{
    public class StartCopyingView : BaseFullScreenFragment<IStartCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.startCopying;

        /// <summary>
        /// These properties are expression-bodied, so FindViewById runs again on every access.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.titleView);
        private StartCopyingFeesView FeesView => FindViewById<StartCopyingFeesView>(Resource.Id.feesView);
        private StartCopyingWarningsView WarningsView => FindViewById<StartCopyingWarningsView>(Resource.Id.warningsView);
        private StartCopyingErrorsView ErrorsView => FindViewById<StartCopyingErrorsView>(Resource.Id.errorsView);
        private MaterialNumericControl AmountNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.amountNumericControl);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.availableFundsTextView);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.infoImageView);
        private Button StartCopyingButton => FindViewById<Button>(Resource.Id.startCopyingButton);
        private TextView AccountWarningTextView => FindViewById<TextView>(Resource.Id.accountWarningTextView);
        private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.manageAccountsGroup);
        private Group StartCopyingGroup => FindViewById<Group>(Resource.Id.startCopyingGroup);
        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.accountSelector);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.mainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
        private TextViewWithUrl TextViewWithUrl => FindViewById<TextViewWithUrl>(Resource.Id.textViewWithUrl);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStartCopyingViewModel>, IStartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The amount control is validated, enabled only while ErrorsViewModel.CanStartCopy is
            // true, and limited to AssetDigits decimal places. Its hint puts the selected
            // account's deposit currency in place of {0} in AmountToInvest_0, so for a EUR account
            // the hint contains EUR. The visibility bindings come in pairs, each pair bound to one
            // flag and its inverse: when IsInitialized is false, the progress bar is shown and the
            // main container is hidden.
            bindingSet.BindText(AvailableFundsTextView, vm => vm.AvailableFundsFormatted)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindEnability(AmountNumericControl, vm => vm.ErrorsViewModel.CanStartCopy)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigits)
                .BindOneWay(AmountNumericControl, (v, value) => v.Hint = string.Format(MobileStrings.AmountToInvest_0, value), vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency)
            	.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
            	.BindDataContext(FeesView, vm => vm.FeesViewModel)
            	.BindDataContext(WarningsView, vm => vm.WarningsViewModel)
            	.BindDataContext(ErrorsView, vm => vm.ErrorsViewModel)
                .BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel)
            	.BindClickAndEnability(StartCopyingButton, vm => vm.StartCopyingCommand)
            	.BindClick(InfoImageView, vm => vm.ShowAmountInfoCommand)
            	.BindVisibility(StartCopyingGroup, vm => vm.AccountSelectorViewModel.IsVisible)
            	.BindInvertedVisibility(ManageAccountsGroup, vm => vm.AccountSelectorViewModel.IsVisible)
            	.BindVisibility(MainContainer, vm => vm.IsInitialized)
            	.BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized)
            	.BindOneWay(StartCopyingButton, (c, value) => c.Text = value, vm => vm.StickyButtonTitle)
            	.BindOneWayNullifyOnDispose(TextViewWithUrl, (v, value) => v.Command = value, vm => vm.ShowEulaCommand);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Aligns the amount control's content to its end after the base layout setup has run.
            AmountNumericControl.AlignToEnd();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The StickyButtonTitle binding also writes this button's Text, so this value and the
            // bound title both target the same property.
            StartCopyingButton.Text = MobileStrings.StartCopying;
            AccountSelector.Hint = MobileStrings.Account;
            AccountWarningTextView.Text = MobileStrings.YouDontHaveLinkedTradingAccountsAvailableForCopying;

            // The sentence pattern and the phrase for its URL placeholder are set separately. The
            // control's Command is bound to ShowEulaCommand in CreateBindings.
            TextViewWithUrl.SetPattern(MobileStrings.BoundByEULA);
            TextViewWithUrl.SetUrlPlaceholder(MobileStrings.EndUserLicenseAgreementForCTraderInSentence);
        }
    }
}
