/*
 * Android view for the stop-loss section of a modify-position screen, built on the shared
 * modify-position protection base and bound to a stop-loss view model. After the base inflates its
 * layout, it inflates an extra footer stub. The bindings then wire a trigger-method dropdown, the
 * trailing and guaranteed stop checkboxes, and tie whether the enable checkbox can be used to the
 * stop-loss state. Child views are looked up by id on each access rather than cached, so they
 * resolve only once the layout exists.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Common.Domain.Trading.Protection;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{       
    [Register("mirinex.ModifyPositionStopLossControl")]
    public sealed class ModifyPositionStopLossControl : ModifyPositionProtectionControlBase<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel>
    {
        public ModifyPositionStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override string Title => MobileStrings.StopLoss;

        protected override void OnAfterInflate()
        {
            base.OnAfterInflate();
            // The null-conditional call skips inflation when no view with the stub's id is found.
            StopLossFooterViewStub?.Inflate();
        }

        protected override void CreateBindings(BindingDescriptionSet<ModifyPositionStopLossControl, IModifyPositionStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

#pragma warning disable CS0618
            TextInputLayoutDropDown?.Setup(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<IListOptionViewModelWithValue<OrderTriggerMethod>, string>
                    .CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s.Title, null),
                s => ((IListOptionViewModelWithValue<OrderTriggerMethod>)s).Title);
#pragma warning restore CS0618
           
            // The dropdown's items and current selection follow TriggerMethods and
            // SelectedTriggerMethod, and it can be used only while IsOrderTriggerMethodEnabled is
            // true.
            bindingSet.BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod)
               .BindOneWay(TextInputLayoutDropDown, (v, value) => v.Enabled = value, vm => vm.IsOrderTriggerMethodEnabled);

            bindingSet.BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss);

            // IsEnabledCheckBox comes from the base class. The state is compared with
            // StopLossState.FullAccess, so the user can switch stop loss on or off only under full
            // access.
            bindingSet.BindProperty(IsEnabledCheckBox, v => v.Enabled, 
                model => model.StopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, StopLossState.FullAccess);

            bindingSet.BindChecked(GuaranteedStopLossCheckBox, m => m.IsGuaranteedStopLoss);

            // Guaranteed stop is hidden when its state is Unavailable, and shown but disabled unless
            // the state is Available.
            bindingSet.BindVisibility(GuaranteedStopLossCheckBox, model => model.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Unavailable)
                .BindProperty(GuaranteedStopLossCheckBox, v => v.Enabled, model => model.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.Available);
        }

        /// <summary>
        /// Texts are set after the base localization, and the dropdown shows the trigger-side label
        /// as its hint.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            GuaranteedStopLossCheckBox.Text = MobileStrings.GuaranteedStopLoss;
            TextInputLayoutDropDown.SetHint(MobileStrings.TriggerSide);
            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
        }

        /// <summary>
        /// Each property calls FindViewById on every access, so reading it before inflation, or for
        /// an id missing from the layout, yields null.
        /// </summary>
        ViewStub StopLossFooterViewStub => FindViewById<ViewStub>(Resource.Id.StopLossFooterViewStub);
        CheckBox GuaranteedStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.GuaranteedStopLossCheckBox);
        TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.textInputLayoutDropDown);
        CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.TrailingStopLossCheckbox);
    }
}
