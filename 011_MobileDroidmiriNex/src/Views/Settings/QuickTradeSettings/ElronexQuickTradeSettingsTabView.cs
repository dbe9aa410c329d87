/*
 * Builds the quick-trade settings tab for an IElronexQuickTradeSettingsTabViewModel.
 * OnLayoutCreated sets up the mode dropdown, CreateBindings links the switch, the checkbox, the
 * protection controls, the agreement text and the dropdown to the view model, and Localize fills
 * in the fixed captions. Two flags share the work. IsQuickTradeModeAllowed enables the switch and
 * hides the disclaimer, and IsQuickTradeModeEnabled, which the switch itself sets, shows the mode
 * description group. Each view property looks its view up again on every access.
 */
using System.Linq.Expressions;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{
    public sealed class ElronexQuickTradeSettingsTabView : TabFragment<IElronexQuickTradeSettingsTabViewModel>
    {
        #region properties

        protected override int LayoutId => Resource.Layout.tab_view_elronex_quick_trade_settings;

        /// <summary>
        /// The priority can be set, and it starts at Level_3 for every new instance.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Level_3;

        private SwitchMaterial EnableSingleTapSwitcher => FindViewById<SwitchMaterial>(Resource.Id.singleTapSwitcher);

        private Controls.Protections.StopLossControl StopLossControl => FindViewById<Controls.Protections.StopLossControl>(Resource.Id.descriptorStopLossControl);

        private Controls.Protections.TakeProfitControl TakeProfitControl => FindViewById<Controls.Protections.TakeProfitControl>(Resource.Id.descriptorTakeProfitControl);

        private ImageView QuickTradeModeDisclaimerImageView => FindViewById<ImageView>(Resource.Id.elronexQuickTrade_disclaimerImageButton);

        private TextView QuickTradeModeAgreement => FindViewById<TextView>(Resource.Id.elronexQuickTrade_agreementCommandCheckboxTextView);

        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(Resource.Id.marketOrderCheckBox);

        private TextView MarketOrderCheckBoxDescription => FindViewById<TextView>(Resource.Id.marketOrderCheckBoxDescription);

        private TextView SingleTapTextView => FindViewById<TextView>(Resource.Id.elronexQuickTrade_textView);

        private TextView QuickTradeModeDisclaimerTextView => FindViewById<TextView>(Resource.Id.elronexQuickTrade_disclaimerTextView);

        private Controls.TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<Controls.TextInputLayoutDropDown>(Resource.Id.elronexQuickTrade_textInputLayoutDropDown);

        private TextView QuickTradeModeDescriptionTextView => FindViewById<TextView>(Resource.Id.elronexQuickTrade_descriptionTextView);

        private Group QuickTradeModeGroup => FindViewById<Group>(Resource.Id.elronexQuickTrade_description);

        #endregion

        #region methods

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Both the row factory and the text selector show an option's Title. The selector
            // casts each item to IListOptionViewModelWithValue<QuickTradeMode>, so an item of any
            // other type would throw InvalidCastException.
            TextInputLayoutDropDown.Setup(
                (inflater, dataContext, parent, layoutId) =>
                    Controls.PlainTextSpinnerItemView<IListOptionViewModelWithValue<QuickTradeMode>, string>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s.Title, null),
                opt => ((IListOptionViewModelWithValue<QuickTradeMode>)opt).Title);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IElronexQuickTradeSettingsTabViewModel>, IElronexQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Whether the switch is checked follows IsQuickTradeModeEnabled, while whether it can
            // be touched follows IsQuickTradeModeAllowed, set through the one-way setter lambda.
            bindingSet.BindChecked(EnableSingleTapSwitcher, vm => vm.IsQuickTradeModeEnabled)
                .BindOneWay(EnableSingleTapSwitcher, (c, value) => c.Enabled = value, model => model.IsQuickTradeModeAllowed)
                .BindDataContext(StopLossControl, vm => (Mobile.ViewModels.Controls.Base.StopLoss.IStopLossViewModel)vm.StopLossViewModel)
                .BindDataContext(TakeProfitControl, vm => (Mobile.ViewModels.Controls.Base.IProtectionViewModel)vm.TakeProfitViewModel)
                .BindChecked(MarketOrderCheckBox, vm => vm.IsMarketOrderEnabled)
                .BindInvertedVisibility(QuickTradeModeDisclaimerTextView, vm => vm.IsQuickTradeModeAllowed)
                .BindInvertedVisibility(QuickTradeModeDisclaimerImageView, vm => vm.IsQuickTradeModeAllowed)
                .BindVisibility(QuickTradeModeGroup, vm => vm.IsQuickTradeModeEnabled)
                .BindText(QuickTradeModeDescriptionTextView, vm => vm.ModeDescription)
                .BindManyProperties(QuickTradeModeAgreement, "TextFormatted", QuickTradeSettingsAgreementCombiner.Instance, vm => vm.AgreementHeader, vm => vm.BrokerName)
                .BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.ModeOptions, vm => vm.SelectedMode);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            SingleTapTextView.Text = MobileStrings.QuickTrade;
            // Only the dropdown lookup is null-conditional here; the other views are used
            // directly, so a missing view would throw.
            TextInputLayoutDropDown?.SetHint(MobileStrings.QuickTradeMode);
            MarketOrderCheckBox.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderIncludingOrdersToClosePosition;
            MarketOrderCheckBoxDescription.Text = MobileStrings.ElronexQuickTradeSettingsView_MarketOrderCheckBoxDescription;
            QuickTradeModeDisclaimerTextView.Text = MobileStrings.ElronexQuickTradeSettingsTabView_QuickTradeSingleTapModeIsNotAvailableForLimitedRiskAccounts;
        }

        #endregion
    }
}
