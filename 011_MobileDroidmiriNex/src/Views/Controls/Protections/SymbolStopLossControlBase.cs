/*
 * Abstract base for stop-loss controls tied to a trading symbol, generic over the concrete view
 * and a view model implementing ISymbolStopLossViewModel. On top of SymbolProtectionControl it
 * adds trailing and guaranteed stop-loss checkboxes and a trigger-side drop-down. Their enabled
 * state and visibility are driven by the view model's stop-loss state and guaranteed-stop-loss
 * state. Prebind writes those values directly from the view model, and CreateBindings keeps them
 * updated afterwards, so each rule appears twice and both copies must be changed together.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Protection.StopLoss;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// TView is constrained to the derived class itself so that the binding expressions are typed
    /// against the concrete view.
    /// </summary>
    public abstract class SymbolStopLossControlBase<TView, TViewModel>  : SymbolProtectionControl<TView, TViewModel>
        where TView : SymbolStopLossControlBase<TView, TViewModel>
        where TViewModel : class, ISymbolStopLossViewModel
    {
        protected SymbolStopLossControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override string Header => MobileStrings.StopLoss;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            AdditionalPropertiesContainer.Visibility = Android.Views.ViewStates.Visible;
        }

        private View AdditionalPropertiesContainer => FindViewById(Resource.Id.additionalPropertiesContainer);

        private Android.Widget.CheckBox TrailingStopLossCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.trailingStopLossCheckBox);

        private Android.Widget.CheckBox GuaranteedStopLossCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.guaranteedStopLossCheckBox);

        private TextInputLayoutDropDown TriggerSideTextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.triggerSideTextInputLayoutDropDown);

        protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each row shows the option's Title, and the closed drop-down shows the selected
            // item's Title through a cast that throws if an item does not implement
            // IListOptionViewModel.
            TriggerSideTextInputLayoutDropDown.Setup(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<Mobile.ViewModels.Controls.ListOption.IListOptionViewModelWithValue<Common.Domain.Trading.Protection.OrderTriggerMethod>, string>
                    .CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s.Title),
                s => ((Mobile.ViewModels.Controls.ListOption.IListOptionViewModel)s).Title);

            // The view model is the only source of the drop-down's Enabled flag, so it is disabled
            // whenever IsOrderTriggerMethodEnabled is false.
            bindingSet
                .BindItemsSourceAndSelectedItem(TriggerSideTextInputLayoutDropDown, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod)
                .BindOneWay(TriggerSideTextInputLayoutDropDown, (v, value) => v.Enabled = value, vm => vm.IsOrderTriggerMethodEnabled);

            // IsEnabledCheckBox comes from the base class. It is enabled only when the stop-loss
            // state equals FullAccess, and every other StopLossState leaves it disabled.
            bindingSet
                .BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss)
                .BindProperty(IsEnabledCheckBox, v => v.Enabled, vm => vm.StopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, StopLossState.FullAccess);

            // The guaranteed checkbox has three outcomes. Unavailable hides it, Available shows it
            // enabled, and any other state shows it but disabled.
            bindingSet
                .BindChecked(GuaranteedStopLossCheckBox, vm => vm.IsGuaranteedStopLoss)
                .BindVisibility(GuaranteedStopLossCheckBox, vm => vm.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Unavailable)
                .BindProperty(GuaranteedStopLossCheckBox, v => v.Enabled, vm => vm.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.Available)
                ;
        }

        protected override void Localize()
        {
            base.Localize();

            GuaranteedStopLossCheckBox.Text = MobileStrings.GuaranteedStopLoss;
            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
            TriggerSideTextInputLayoutDropDown.SetHint(MobileStrings.TriggerSide);
        }

        /// <summary>
        /// Applies the same rules as the bindings straight from the view model, so the control
        /// shows the right state before any bindings are attached. It then returns OnViewModelSet.
        /// </summary>
        public override Mobile.Droid.Infrastructure.Views.BindMode Prebind(TViewModel viewModel)
        {
            // The base prebind runs first so that the base class sets its own initial state before
            // these values are applied.
            base.Prebind(viewModel);

            IsEnabledCheckBox.Enabled = viewModel.StopLossStateViewModel.Value == StopLossState.FullAccess;
            TrailingStopLossCheckBox.Checked = viewModel.IsTrailingStopLoss;
            GuaranteedStopLossCheckBox.Checked = viewModel.IsGuaranteedStopLoss;
            GuaranteedStopLossCheckBox.Enabled = viewModel.GuaranteedStopLossStateViewModel.Value == GuaranteedStopLossState.Available;
            // The comparison gives a bool that ToViewState turns into a visibility. For example,
            // Unavailable gives false and the checkbox is hidden, while Available or any other
            // state gives true and it is shown.
            GuaranteedStopLossCheckBox.Visibility = (viewModel.GuaranteedStopLossStateViewModel.Value != GuaranteedStopLossState.Unavailable).ToViewState();

            return Mobile.Droid.Infrastructure.Views.BindMode.OnViewModelSet;
        }
    }
}
