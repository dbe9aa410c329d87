/*
 * Fragment for starting to copy a strategy: the user picks an account, enters an amount and starts
 * copying. CreateBindings wires the amount entry, available funds and currency to
 * IStartCopyingViewModel. It also gives each child view its own sub-view-model as data context and
 * ties the start and info icons to commands. Two pairs of views swap visibility: the copy form
 * against the no-accounts notice, and the content against a progress bar. OnLayoutCreated strips
 * the default edit underline, and Localize sets the fixed texts.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying
{
    public class StartCopyingView : BaseFullScreenFragment<IStartCopyingViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.StartCopyingLayout;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IStartCopyingViewModel>, IStartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(AvailableFundsTextView, vm => vm.AvailableFundsFormatted)
                .BindText(CurrencyNameTextView, vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount, null, BindingMode.TwoWay)
                .BindEnability(AmountNumericControl, vm => vm.ErrorsViewModel.CanStartCopy)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigits)
                .BindVisibility(AmountErrorUnderlineView, vm => vm.Errors["Amount"], NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);

            // Each child view binds against the sub-view-model given here, not against the
            // screen's view model.
            bindingSet.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);
            bindingSet.BindDataContext(FeesView, vm => vm.FeesViewModel);
            bindingSet.BindDataContext(WarningsView, vm => vm.WarningsViewModel);
            bindingSet.BindDataContext(ErrorsView, vm => vm.ErrorsViewModel);
            bindingSet.BindDataContext(AccountSelector, vm => vm.AccountSelectorViewModel);

            // Each command drives both the click and the enabled state of its view.
            bindingSet
                .BindClickAndEnability(StartCopyingButton, vm => vm.StartCopyingCommand)
                .BindClickAndEnability(InfoImageView, vm => vm.ShowAmountInfoCommand);

            // Driven by the same flag, one inverted, so exactly one of the copy form and the
            // no-accounts group is shown.
            bindingSet
                .BindVisibility(StartCopyingGroup, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindInvertedVisibility(ManageAccountsGroup, vm => vm.AccountSelectorViewModel.IsVisible);

            // The progress bar shows until IsInitialized turns true, then the main container
            // replaces it.
            bindingSet
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The stock underline is removed; AmountErrorUnderlineView alone marks an invalid
            // amount.
            AmountNumericControl.RemoveEditTextUnderline();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            AmountTitleTextView.Text = MobileStrings.AmountToInvest;
            // The button label is shown in upper case.
            StartCopyingButton.Text = MobileStrings.StartCopying.ToUpper();
            AccountSelector.Hint = MobileStrings.Account;
            AccountWarningTextView.Text =
                MobileStrings.YouDontHaveLinkedTradingAccountsAvailableForCopying;
        }

        protected StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.StrategyProviderTitleView);
        protected StartCopyingFeesView FeesView => FindViewById<StartCopyingFeesView>(Resource.Id.Fees);
        protected StartCopyingWarningsView WarningsView => FindViewById<StartCopyingWarningsView>(Resource.Id.Warnings);
        /// <summary>
        /// This is the StartCopying errors view, bound above to ErrorsViewModel.
        /// </summary>
        protected StartCopyingErrorsView ErrorsView => FindViewById<StartCopyingErrorsView>(Resource.Id.Errors);
        protected TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.AmountTitle);
        protected TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyName);
        protected View AmountErrorUnderlineView => FindViewById<View>(Resource.Id.AmountErrorUnderline);
        /// <summary>
        /// Target of the two-way Amount binding and the digits cap.
        /// </summary>
        protected NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountNumericControl);
        protected TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.AvailableFundsView);
        protected ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.InfoImageView);
        protected Button StartCopyingButton => FindViewById<Button>(Resource.Id.StartCopyingButton);
        protected TextView AccountWarningTextView => FindViewById<TextView>(Resource.Id.AccountWarningTextView);
        /// <summary>
        /// ConstraintLayout groups, so one visibility binding shows or hides all their member views
        /// together.
        /// </summary>
        protected Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.ManageAccountsGroup);
        protected Group StartCopyingGroup => FindViewById<Group>(Resource.Id.StartCopyingGroup);
        protected CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.AccountSelector);
        protected ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
        protected SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
    }
}
