/*
 * An Android view that inflates a stop-loss layout and connects its widgets to an
 * ISymbolStopLossViewModel. Widget properties look up their view by id on every access and keep no
 * reference. CreateBindings first sets up how the trigger-side drop-down draws its rows and its
 * selected text. It then chains the bindings for the pips input, estimated price, balance and
 * profit, trigger method, and the trailing and guaranteed stop-loss checkboxes. Localize fills in
 * the header texts, hints and checkbox labels. The pips hint comes from a broker-specific strings
 * provider resolved through the root resolver.
 */
namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    using Core.Binding.BindingContext;

    using Google.Android.Material.TextField;

    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.CoreBinding.Views;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.Infrastructure.Views;
    using Mobile.ViewModels.Controls.Base;
    using Mobile.ViewModels.Controls.Base.StopLoss;
    using Mobile.ViewModels.Controls.ListOption;
    using Mobile.ViewModels.Controls.Protection.StopLoss;
    using Mobile.ViewModels.Converters;

    /// <summary>
    /// Exposes the type to Android under this Java name, which layout XML must use to reference the
    /// view.
    /// </summary>
    [Register("ctrader.SymbolStopLossControlLazyContent")]
    public sealed class SymbolStopLossControlLazyContent : BindableView<SymbolStopLossControlLazyContent,
        ISymbolStopLossViewModel>
    {
        /// <summary>
        /// Android calls this two-argument constructor when it inflates the view from XML, passing
        /// the XML attributes in attrs.
        /// </summary>
        public SymbolStopLossControlLazyContent(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Lower;
        protected override int LayoutId => Resource.Layout.symbol_stop_loss_control_lazy_content;
        /// <summary>
        /// Each accessor calls FindViewById on every read, so it only finds a view once the layout
        /// from LayoutId is in place; an id missing from that layout yields null.
        /// </summary>
        private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.checkBoxTrailingStopLoss);
        private CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.checkBoxGuaranteedStopLoss);

        private TextInputLayoutDropDown TriggerSideTextInputLayoutDropDown =>
            FindViewById<TextInputLayoutDropDown>(Resource.Id.triggerSideTextInputLayoutDropDown);

        private TextInputEditText EstimatedPriceTextInputEditText =>
            FindViewById<TextInputEditText>(Resource.Id.estimatedPriceTextInputEditText);

        private TextView ProfitHeaderTextView => FindViewById<TextView>(Resource.Id.profitHeaderTextView);
        private TextView BalanceHeaderTextView => FindViewById<TextView>(Resource.Id.balanceHeaderTextView);
        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.balanceTextView);
        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profitTextView);

        private TextInputLayout EstimatedPriceTextInputLayout =>
            FindViewById<TextInputLayout>(Resource.Id.estimatedPriceTextInputLayout);

        private View RootConstraintLayout => FindViewById(Resource.Id.rootConstraintLayout);

        private MaterialIncrementableNumericControl IncrementableNumericControl =>
            FindViewById<MaterialIncrementableNumericControl>(Resource.Id.incrementableNumericControl);

        protected override void CreateBindings(BindingDescriptionSet<SymbolStopLossControlLazyContent,
            ISymbolStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The first delegate builds each drop-down row as plain text showing the option's
            // Title. The second gives the text for the chosen item. It casts the item to the
            // trigger-method option type, so items of any other type would throw
            // InvalidCastException.
            TriggerSideTextInputLayoutDropDown.Setup((inflater, dataContext, parent, layoutId) =>
                    PlainTextSpinnerItemView<
                        IListOptionViewModelWithValue<Common.Domain.Trading.Protection.OrderTriggerMethod>, string>.
                    CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s.Title, null),
                s => ((IListOptionViewModelWithValue<Common.Domain.Trading.Protection.OrderTriggerMethod>)s).Title);

            // The root visibility follows IsEnabled, so when it is false the whole content is
            // hidden. The pips value is bound with validation by property name, taken with nameof
            // so that a rename stays in step. The allowed decimals come from the symbol's
            // PointDigits. The estimated price is written as text through ToString. For the
            // guaranteed checkbox, the same state value drives two bindings: visibility compares
            // it with Unavailable, and enabling compares it with Available.
            bindingSet.BindVisibility(RootConstraintLayout, vm => vm.IsEnabled)
                .BindWithValidation(IncrementableNumericControl, nameof(IncrementableNumericControl
                    .PipsValue), vm => vm.PipsValue)
                .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => vm.PipsDefaultValue)
                .BindProperty(IncrementableNumericControl, v => v.MaxDigitsAfterDot,
                    vm => vm.DigitsInfoViewModel.Value.PointDigits)
                .BindOneWay(EstimatedPriceTextInputEditText, (v, value) => v.Text = value.ToString(),
                    model => model.EstimatedPriceViewModel.Value)
                .BindText(BalanceTextView, vm => vm.BalancePercent.Value)
                .BindText(ProfitTextView, vm => vm.GrossProfit)
                .BindItemsSourceAndSelectedItem(TriggerSideTextInputLayoutDropDown, vm => vm.TriggerMethods,
                    vm => vm.SelectedTriggerMethod)
                .BindOneWay(TriggerSideTextInputLayoutDropDown, (v, value) => v.Enabled = value, vm => vm
                    .IsOrderTriggerMethodEnabled)
                .BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss)
                .BindChecked(GuaranteedStopLossCheckBox, model => model.IsGuaranteedStopLoss)
                .BindVisibility(GuaranteedStopLossCheckBox, model => model
                    .GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance,
                    GuaranteedStopLossState.Unavailable)
                .BindProperty(GuaranteedStopLossCheckBox, v => v.Enabled, model => model
                    .GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance,
                    GuaranteedStopLossState.Available);
        }

        /// <summary>
        /// Runs after the base localization and sets all user-visible labels here rather than in
        /// the layout.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            // The colon is appended in code, so the localized Balance and GrossProfit strings
            // themselves hold no trailing punctuation.
            BalanceHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.Balance + ":";
            ProfitHeaderTextView.Text = Mobile.LocalizedStrings.MobileStrings.Protection_GrossProfit + ":";
            EstimatedPriceTextInputLayout.Hint = Mobile.LocalizedStrings.MobileStrings.EstimatedPriceShort;
            // The provider is resolved on each Localize call rather than cached, so whatever
            // implementation is registered at that moment supplies the plural pips label.
            IncrementableNumericControl.Hint = Common.Domain.Application.RootResolver
                .Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().PipsInPlural;
            GuaranteedStopLossCheckBox.Text = Mobile.LocalizedStrings.MobileStrings.GuaranteedStopLoss;
            TrailingStopLossCheckBox.Text = Mobile.LocalizedStrings.MobileStrings.TrailingStopLoss;
            // The drop-down takes its hint through SetHint rather than a Hint property like the
            // other inputs.
            TriggerSideTextInputLayoutDropDown.SetHint(Mobile.LocalizedStrings.MobileStrings.TriggerSide);
        }
    }
}
