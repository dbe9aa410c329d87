/*
 * Custom Android view holding the form for creating a price alert. The form has a symbol picker,
 * bid/ask and higher/lower switches, a numeric price field, a popup checkbox, a comment field and
 * a create button. CreateBindings ties each control to ICreateNewAlertContentViewModel. The price
 * field's step size and allowed decimal places follow the view model's PipSize and Digits.
 * Localize fills every label, hint and switch side with localized text. A banner shows when the
 * account is shared with the user.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Google.Android.Material.TextField;
using Common.Domain.Application;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert;

/// <summary>
/// Register gives the class a Java-side name so XML layouts can declare it.
/// </summary>
[Register("mirinex.CreateNewAlertContentView")]
public class CreateNewAlertContentView : BindableView<CreateNewAlertContentView, ICreateNewAlertContentViewModel>
{
    /// <summary>
    /// attrs defaults to null so code can build the view from a context alone, while layout
    /// inflation passes the XML attributes.
    /// </summary>
    public CreateNewAlertContentView(Context context, IAttributeSet attrs = null) : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.view_create_new_alert;

    private SymbolSelector SymbolSelector => FindViewById<SymbolSelector>(Resource.Id.priceAlerts_createNew_symbolSelector);
    private Button SetPriceAlertButton => FindViewById<Button>(Resource.Id.priceAlerts_createNewAlert_priceAlertButton);
    private CheckBox ShowPopupCheckbox => FindViewById<CheckBox>(Resource.Id.priceAlerts_createNewAlert_showPopupCheckbox);
    private TextInputLayout CommentTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.priceAlerts_createNewAlert_commentInputLayout);
    private TextView ConditionTypeTextView => FindViewById<TextView>(Resource.Id.priceAlerts_createNewAlert_conditionTypeTextView);
    private TextView SpotPriceTypeTextView => FindViewById<TextView>(Resource.Id.priceAlerts_createNewAlert_spotPriceTypeTextView);
    private TextView SymbolBidAskQuotesTextView => FindViewById<TextView>(Resource.Id.priceAlerts_createNewAlert_symbolQuotesTextView);
    private TwoSideSwitch ConditionTypeSwitch => FindViewById<TwoSideSwitch>(Resource.Id.priceAlerts_createNewAlert_conditionTypeSwitch);
    private TwoSideSwitch PriceTypeSwitch => FindViewById<TwoSideSwitch>(Resource.Id.priceAlerts_createNewAlert_spotPriceTypeSwitch);
    private AndroidX.ConstraintLayout.Widget.ConstraintLayout CantEditNotification => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.priceAlerts_createNewAlert_cantEditNotification);
    private TextView CantEditNotificationTextView => FindViewById<TextView>(Resource.Id.priceAlerts_createNewAlert_cantEditNotificationTextView);

    private MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.priceAlerts_createNew_incrementableNumberControl);

    protected override void CreateBindings(BindingDescriptionSet<CreateNewAlertContentView, ICreateNewAlertContentViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        bindingSet
            .BindText(SymbolBidAskQuotesTextView, vm => vm.SymbolSelectorViewModel.SelectedSymbolQuotes)
            .BindChecked(ShowPopupCheckbox, vm => vm.ShowPopup)
            .BindWithValidation(IncrementableNumericControl, "SpotPrice", vm => vm.SpotPrice)
            .BindProperty(IncrementableNumericControl, v => v.MaxDigitsAfterDot, vm => vm.Digits, BindingMode.OneWay)
            .BindTextInputLayout(CommentTextInputLayout, vm => vm.Comment)
            .BindClickAndEnability(SetPriceAlertButton, vm => vm.CreateAlertCommand)
            .BindVisibility(CantEditNotification, vm => vm.AccountIsSharedWithMe)
            .BindTwoSideSwitch(PriceTypeSwitch, vm => vm.SpotPriceType, SpotPriceTypeToIsSwitchRightItemSelectedConverter.Instance)
            .BindTwoSideSwitch(ConditionTypeSwitch, vm => vm.ConditionType, ConditionTypeToIsSwitchRightItemSelectedConverter.Instance);

        // The step follows PipSize, so with a pip of 0.0001 one increment moves 1.2345 to 1.2346.
        bindingSet.BindOneWay(IncrementableNumericControl, (v, value) => v.StepSize = value, vm => vm.PipSize);
        // The symbol list is pushed one-way and is nullified when the binding is disposed.
        // SelectedItem is two-way, so a pick in the selector updates SelectedSymbol and the view
        // model can also set the selection.
        bindingSet.BindOneWayNullifyOnDispose(SymbolSelector, (v, s) => v.ItemsSource = s, vm => vm.SymbolSelectorViewModel.Symbols)
            .BindProperty(SymbolSelector, v => v.SelectedItem, vm => vm.SymbolSelectorViewModel.SelectedSymbol, BindingMode.TwoWay);
    }

    protected override void Localize()
    {
        base.Localize();
        PriceTypeSwitch.LeftOptionText = MobileStrings.Bid;
        PriceTypeSwitch.RightOptionText = MobileStrings.Ask;
        ConditionTypeSwitch.LeftOptionText = MobileStrings.ConditionType_Higher;
        ConditionTypeSwitch.RightOptionText = MobileStrings.ConditionType_Lower;
        // This hint is resolved from a broker-specific provider at localize time; the other texts
        // come from MobileStrings.
        SymbolSelector.SetHint(RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().SelectSymbol);
        SpotPriceTypeTextView.Text = MobileStrings.NotifyMeWhen;
        ConditionTypeTextView.Text = MobileStrings.Is;
        // The labels read as one sentence across the controls: notify me when bid/ask is
        // higher/lower, then the price, or equal to.
        IncrementableNumericControl.Hint = MobileStrings.OrEqualTo;
        ShowPopupCheckbox.Text = MobileStrings.SetPriceAlertView_ShowPopup;
        CommentTextInputLayout.Hint = MobileStrings.Comment;
        SetPriceAlertButton.Text = MobileStrings.SetPriceAlertView_CreateAlert;
        CantEditNotificationTextView.Text = MobileStrings.YouCantEditPriceAlertsForSharedAccount;
    }
}
