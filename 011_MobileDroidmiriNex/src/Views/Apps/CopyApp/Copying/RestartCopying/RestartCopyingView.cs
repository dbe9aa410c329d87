/*
 * Shows the restart-copying form for a strategy provider and binds it to an
 * IRestartCopyingViewModel. The form takes an amount to add, shows equity, available funds and
 * minimum investment, and has an account selector plus warning and error lists. The title view,
 * account selector, warnings view and errors view each receive a sub-view-model through
 * BindDataContext and bind themselves from it. Static captions are set in Localize rather than
 * bound. Prebind disables the restart button and asks for post binding, and the main container
 * stays hidden behind a progress bar until IsInitialized is true.
 */
#nullable disable
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RestartCopying {
  public class RestartCopyingView : BaseFullScreenFragment<IRestartCopyingViewModel> {
    protected override int LayoutId => 2131427531;

    private StrategyProviderTitleView TitleView {
      get {
        return this.FindViewById<StrategyProviderTitleView>(2131233335);
      }
    }

    /// <summary>
    /// Read in CreateBindings, OnLayoutCreated and the hint binding. Like the other properties
    /// here, it looks the view up again on every access.
    /// </summary>
    private MaterialNumericControl AmountNumericControl {
      get {
        return this.FindViewById<MaterialNumericControl>(2131233329);
      }
    }

    private ImageView InfoImageView {
      get {
        return this.FindViewById<ImageView>(2131233327);
      }
    }

    private Button RestartCopyingButton {
      get {
        return this.FindViewById<Button>(2131233334);
      }
    }

    private TextView EquityTextView {
      get {
        return this.FindViewById<TextView>(2131233326);
      }
    }

    private TextView AvailableFundsTextView {
      get {
        return this.FindViewById<TextView>(2131233325);
      }
    }

    private TextView MinimalInvestmentValue {
      get {
        return this.FindViewById<TextView>(2131233331);
      }
    }

    private TextView MinimalInvestmentTitle {
      get {
        return this.FindViewById<TextView>(2131233330);
      }
    }

    private CopyAccountSelectorView AccountSelector {
      get {
        return this.FindViewById<CopyAccountSelectorView>(2131233324);
      }
    }

    private ConstraintLayout MainContainer {
      get {
        return this.FindViewById<ConstraintLayout>(2131233328);
      }
    }

    private SmallProgressBar ProgressBar {
      get {
        return this.FindViewById<SmallProgressBar>(2131233333);
      }
    }

    private RestartCopyingWarningsView WarningsView {
      get {
        return this.FindViewById<RestartCopyingWarningsView>(2131233336);
      }
    }

    private RestartCopyingErrorsView ErrorsView {
      get {
        return this.FindViewById<RestartCopyingErrorsView>(2131233323);
      }
    }

    protected override void CreateBindings(View view, BindingContext.BindingDescriptionSet<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel> bindingSet) {
      base.CreateBindings(view, bindingSet);
      // The amount field's MaxDigitsAfterDot follows CurrencyDigitsViewModel.Value, so it accepts
      // as many decimals as that value allows. Equity and available funds pass through
      // StringFormatConverter, with the localized template as the converter parameter. The hint is
      // rebuilt from AmountToAdd_0 and the deposit currency of the selected account. For example,
      // a currency of "EUR" fills placeholder {0} of that template with "EUR".
      bindingSet
        .BindDataContext<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, IStrategyProviderTitleViewModel, IStrategyProviderTitleViewModel>(this.TitleView, vm => vm.StrategyProviderTitleViewModel)
        .BindNumericWithValidation<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, decimal>(this.AmountNumericControl, vm => vm.Amount)
        .BindProperty<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, MaterialNumericControl, int>(this.AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value, BindingMode.Default)
        .BindClickAndEnability<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel>(this.RestartCopyingButton, vm => vm.RestartCopyingCommand)
        .BindClickAndEnability<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel>(this.InfoImageView, vm => vm.OpenAmountTooltipCommand)
        .BindText<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, object>(this.EquityTextView, vm => vm.FormattedEquityViewModel.Value, (ValueConverter<object, string>) StringFormatConverter.Instance, (object) MobileStrings.Copy_AddFunds_EquityTemplate, (string) null, BindingMode.Default)
        .BindOneWay<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, MaterialNumericControl, string>(this.AmountNumericControl, (v, value) => v.Hint = string.Format(MobileStrings.AmountToAdd_0, value), vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency)
        .BindText<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, object>(this.AvailableFundsTextView, vm => vm.AvailableFundsString, (ValueConverter<object, string>) StringFormatConverter.Instance, (object) MobileStrings.Copy_AddFunds_AvailableFundsTemplate, (string) null, BindingMode.Default)
        .BindText<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel>(this.MinimalInvestmentValue, vm => vm.FeesViewModel.MinInvestmentString, BindingMode.Default);
      // The account selector binds its own content from AccountSelectorViewModel. The hint binding
      // above reads SelectedAccount from that same sub-view-model.
      bindingSet.BindDataContext<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, IAccountSelectorViewModel, IAccountSelectorViewModel>(this.AccountSelector, vm => vm.AccountSelectorViewModel);
      // The two bindings use the same flag with opposite sense, so exactly one of the form and the
      // progress bar is visible at a time.
      bindingSet
        .BindVisibility<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, ConstraintLayout>(this.MainContainer, vm => vm.IsInitialized, (object) null)
        .BindInvertedVisibility<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, SmallProgressBar>(this.ProgressBar, vm => vm.IsInitialized);
      bindingSet.BindDataContext<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, IRestartCopyingWarningsViewModel, IRestartCopyingWarningsViewModel>(this.WarningsView, vm => vm.WarningsViewModel);
      // The restart errors view takes its data context as an IStartCopyingErrorsViewModel.
      bindingSet.BindDataContext<BaseFragment<IRestartCopyingViewModel>, IRestartCopyingViewModel, IStartCopyingErrorsViewModel, IStartCopyingErrorsViewModel>(this.ErrorsView, vm => vm.ErrorsViewModel);
    }

    /// <summary>
    /// Runs once the layout exists, because the FindViewById lookup below needs the inflated view.
    /// </summary>
    protected override void OnLayoutCreated() {
      base.OnLayoutCreated();
      // Calls the AlignToEnd extension on the amount control.
      this.AmountNumericControl.AlignToEnd();
    }

    /// <summary>
    /// These texts are set once and never bound. The minimum investment title is static here, while
    /// its value comes from FeesViewModel.MinInvestmentString through a binding.
    /// </summary>
    protected override void Localize(View view) {
      base.Localize(view);
      this.RestartCopyingButton.Text = MobileStrings.RestartCopying;
      this.AccountSelector.Hint = MobileStrings.AddFundsFromAccount;
      this.MinimalInvestmentTitle.Text = MobileStrings.MinInvestment;
    }

    /// <summary>
    /// Disables the restart button before any binding runs and returns BindMode.Post. The button
    /// stays disabled until the BindClickAndEnability binding on RestartCopyingCommand sets its
    /// enabled state.
    /// </summary>
    public override BindMode Prebind(IRestartCopyingViewModel viewModel) {
      base.Prebind(viewModel);
      this.RestartCopyingButton.Enabled = false;
      return BindMode.Post;
    }
  }
}
