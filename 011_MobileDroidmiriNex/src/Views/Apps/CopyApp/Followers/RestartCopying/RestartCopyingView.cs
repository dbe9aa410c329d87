/*
 * Builds the restart-copying screen, where the user enters an amount and picks a source account
 * before restarting copying of a strategy provider. CreateBindings wires these values to the view
 * model: the title, the validated amount input with its decimal limit, the equity and
 * available-funds texts, the account selector, and the warnings and errors child views. Localize
 * sets fixed captions directly. Until the view model reports IsInitialized, only the progress bar
 * is visible. Prebind disables the restart button and forces one-time binding.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Base;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RestartCopying
{
    public class RestartCopyingView : BaseFullScreenFragment<IRestartCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.RestartCopyingLayout;

        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);

        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountNumericControl);

        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.InfoImageView);

        private Button RestartCopyingButton => FindViewById<Button>(Resource.Id.RestartCopyingButton);

        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.EquityTextView);

        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.AvailableFundsTextView);

        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.AmountTitleTextView);

        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyNameTextView);

        private TextView MinimalInvestmentValue => FindViewById<TextView>(Resource.Id.MinimalInvestmentValue);

        private TextView MinimalInvestmentTitle => FindViewById<TextView>(Resource.Id.MinimalInvestmentTitle);

        private CopyAccountSelectorView AccountSelector => FindViewById<CopyAccountSelectorView>(Resource.Id.AccountSelector);

        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);

        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);

        private RestartCopyingWarningsView WarningsView => FindViewById<RestartCopyingWarningsView>(Resource.Id.WarningsView);

        private RestartCopyingErrorsView ErrorsView => FindViewById<RestartCopyingErrorsView>(Resource.Id.ErrorsView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);

            // MaxDigitsAfterDot follows CurrencyDigitsViewModel.Value, so the allowed decimal
            // places change whenever that value changes.
            bindingSet
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value);

            bindingSet
                .BindClickAndEnability(RestartCopyingButton, vm => vm.RestartCopyingCommand)
                .BindClickAndEnability(InfoImageView, vm => vm.OpenAmountTooltipCommand)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, Mobile.ViewModels.Converters.StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindText(AvailableFundsTextView, vm => vm.AvailableFundsString, Mobile.ViewModels.Converters.StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_AvailableFundsTemplate)
                .BindText(MinimalInvestmentValue, vm => vm.FeesViewModel.MinInvestmentString);

            // The selector receives its own child view model as data context, and its hint is set
            // in Localize.
            bindingSet
                .BindDataContext(this.AccountSelector, vm => vm.AccountSelectorViewModel);

            // MainContainer and ProgressBar are bound to the same flag with opposite visibility.
            // With IsInitialized false, the spinner shows alone; with it true, the content shows
            // alone.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized);
            bindingSet.BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);

            bindingSet.BindDataContext(WarningsView, vm => vm.WarningsViewModel);
            bindingSet.BindDataContext(ErrorsView, vm => vm.ErrorsViewModel);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // This runs after base.OnLayoutCreated, so the inflated AmountNumericControl can be
            // found when its underline is removed.
            AmountNumericControl.RemoveEditTextUnderline();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These captions are assigned once in code instead of being bound, so they do not
            // change after the view is localized.
            AmountTitleTextView.Text = MobileStrings.Copy_AddFunds_AmountToAdd;
            RestartCopyingButton.Text = MobileStrings.RestartCopying;
            AccountSelector.Hint = MobileStrings.AddFundsFromAccount;
            MinimalInvestmentTitle.Text = MobileStrings.MinInvestment;
        }

        public override BindMode Prebind(IRestartCopyingViewModel viewModel)
        {
            // The base result is discarded and OneTime is always returned, whatever mode the base
            // class would choose.
            base.Prebind(viewModel);

            // The button starts disabled and stays that way until the BindClickAndEnability
            // binding applies the command's enabled state.
            RestartCopyingButton.Enabled = false;

            return BindMode.OneTime;
        }
    }
}
