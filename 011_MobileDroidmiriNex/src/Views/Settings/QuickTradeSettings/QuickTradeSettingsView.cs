/*
 * Quick trade settings tab that binds its controls to IGenericQuickTradeSettingsTabViewModel: a
 * single-tap switch, a quick trade mode drop-down, a mode description, an agreement text, and
 * nested market range, stop-loss and take-profit controls. OnLayoutCreated sets up how the
 * drop-down renders its options, CreateBindings wires every control to the view model, and
 * Localize fills the fixed labels. Whether the disclaimer and the mode group are visible follows
 * the view model's allowed and enabled flags rather than being set here.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using System.Linq.Expressions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade;
using BinderBindings = Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Views.Settings.QuickTradeSettings
{
    public sealed class QuickTradeSettingsView : TabFragment<IGenericQuickTradeSettingsTabViewModel>
    {
        #region Constants and Fields

        protected override int LayoutId => Resource.Layout.QuickTradeSettingsView;

        #endregion

        #region Properties

        /// <summary>
        /// These properties go through the fragment's View on every access. They only work while
        /// the fragment's view exists, because View is null before then.
        /// </summary>
        private TextView QuickTradeModeDisclaimerTextView =>
            View.FindViewById<TextView>(Resource.Id.QuickTradeModeDisclaimerTextView);

        private ImageView QuickTradeModeDisclaimerImageView =>
            View.FindViewById<ImageView>(Resource.Id.QuickTradeModeDisclaimerImageView);

        private TextView EnableSingleTapTextView => View.FindViewById<TextView>(Resource.Id.EnableSingleTapTextView);

        private TextView QuickTradeModeAgreementTextView =>
            View.FindViewById<TextView>(Resource.Id.QuickTradeModeAgreementTextView);

        private TakeProfitControl TakeProfitControl => View.FindViewById<TakeProfitControl>(Resource.Id.TakeProfitControl);

        private StopLossControl StopLossControl => View.FindViewById<StopLossControl>(Resource.Id.StopLossControl);

        private MarketRangeControl MarketRangeControl =>
            View.FindViewById<MarketRangeControl>(Resource.Id.MarketRangeControl);

        private SwitchMaterial EnableSingleTapSwitcher => View.FindViewById<SwitchMaterial>(Resource.Id.EnableSingleTapSwitcher);

        private TextInputLayoutDropDown TextInputLayoutDropDown =>
            View.FindViewById<TextInputLayoutDropDown>(Resource.Id.TextInputLayoutDropDown);

        private TextView QuickTradeModeDescriptionTextView =>
            View.FindViewById<TextView>(Resource.Id.QuickTradeModeDescription);

        private Group QuickTradeModeGroup => View.FindViewById<Group>(Resource.Id.QuickTradeModeGroup);

        #endregion

        #region Methods

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The first lambda builds each option row as a PlainTextSpinnerItemView showing the
            // option's Title. The second turns an option object into its display text by casting
            // it to IListOptionViewModelWithValue<QuickTradeMode>, so any other item type throws
            // an InvalidCastException.
            TextInputLayoutDropDown.Setup(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<IListOptionViewModelWithValue<QuickTradeMode>, string>.CreateAndInitialize(
                    layoutInflaterHolder: inflater,
                    dataContext: dataContext,
                    parent: parent,
                    templateId: layoutId,
                    textObtainingExpression: s => s.Title),
                s => ((IListOptionViewModelWithValue<QuickTradeMode>) s).Title);
        }

        /// <summary>
        /// The agreement text is bound by passing the target property as the string
        /// "TextFormatted", so renaming that property is not caught at compile time.
        /// QuickTradeSettingsAgreementCombiner.Instance merges AgreementHeader and BrokerName into
        /// the SpannableStringBuilder that this property receives. The drop-down takes ModeOptions
        /// as its items and SelectedMode as its selection.
        /// </summary>
        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseFragment<IGenericQuickTradeSettingsTabViewModel>, IGenericQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The switch's checked state tracks IsQuickTradeModeEnabled, and its Enabled flag
            // follows IsQuickTradeModeAllowed. When quick trade is not allowed, the switch is
            // disabled and the disclaimer image and text appear through the inverted visibility
            // bindings. The mode group shows only while quick trade mode is enabled. Each of the
            // three nested controls receives its own child view model as its data context.
            bindingSet
                .BindChecked(EnableSingleTapSwitcher, vm => vm.IsQuickTradeModeEnabled)
                .BindOneWay(EnableSingleTapSwitcher,
                    (c, value) => c.Enabled = value,
                    model => model.IsQuickTradeModeAllowed)
                .BindDataContext(
                    MarketRangeControl,
                    model => model.MarketRangeViewModel)
                .BindDataContext(StopLossControl, vm => vm.StopLossViewModel)
                .BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel)
                .BindInvertedVisibility(QuickTradeModeDisclaimerImageView, vm => vm.IsQuickTradeModeAllowed)
                .BindInvertedVisibility(QuickTradeModeDisclaimerTextView, vm => vm.IsQuickTradeModeAllowed)
                .BindVisibility(QuickTradeModeGroup, vm => vm.IsQuickTradeModeEnabled)
                .BindText(QuickTradeModeDescriptionTextView, vm => vm.ModeDescription)
                .BindManyProperties<
                    BaseFragment<IGenericQuickTradeSettingsTabViewModel>,
                    IGenericQuickTradeSettingsTabViewModel,
                    TextView,
                    string,
                    string,
                    SpannableStringBuilder>(
                    QuickTradeModeAgreementTextView,
                    "TextFormatted",
                    QuickTradeSettingsAgreementCombiner.Instance,
                    vm => vm.AgreementHeader,
                    vm => vm.BrokerName)
                .BindItemsSourceAndSelectedItem<
                    BaseFragment<IGenericQuickTradeSettingsTabViewModel>,
                    IGenericQuickTradeSettingsTabViewModel>(
                    TextInputLayoutDropDown,
                    vm => vm.ModeOptions,
                    vm => vm.SelectedMode);
        }

        /// <summary>
        /// The drop-down's hint is set through its SetHint method. The disclaimer text is set once
        /// here, while its visibility comes from the bindings.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            EnableSingleTapTextView.Text = MobileStrings.QuickTrade;
            TextInputLayoutDropDown.SetHint(MobileStrings.QuickTradeMode);
            QuickTradeModeDisclaimerTextView.Text = MobileStrings.QuickTradeSettingsTabView_NotAvailableForLimitedRiskAccounts;
        }

        #endregion
    }
}
