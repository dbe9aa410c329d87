/*
 * Android view for editing a stop loss, built on the generic ProtectionControl base with itself
 * and IStopLossViewModel as type arguments. After the base finishes its layout work it reveals the
 * extra-options container, and CreateBindings ties a trailing checkbox to IsTrailingStopLoss and a
 * trigger-side drop-down to the view model's trigger methods and current selection. Localize then
 * labels both. The child views are looked up by id on every property access rather than stored in
 * fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.StopLoss;
using IListOptionViewModel = Mobile.ViewModels.Controls.ListOption.IListOptionViewModel;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// Register gives the class the Java name that Android layout XML uses to refer to this
    /// control.
    /// </summary>
    [Register("ctrader.StopLossControl")]
    public sealed class StopLossControl : ProtectionControl<StopLossControl, IStopLossViewModel>
    {
        protected override string Header { get; } = MobileStrings.StopLoss;
        
        /// <summary>
        /// Android calls this (Context, IAttributeSet) constructor when it inflates the control
        /// from XML.
        /// </summary>
        public StopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Runs after the base call so the base has finished its layout setup before the
            // trailing and trigger-side options are shown.
            AdditionalPropertiesContainer.Visibility = Android.Views.ViewStates.Visible;
        }
       
        /// <summary>
        /// FindViewById returns null if the inflated layout lacks this id, so every use of these
        /// properties depends on the layout file.
        /// </summary>
        private TextInputLayoutDropDown TriggerSideTextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.triggerSideTextInputLayoutDropDown);

        private Android.Widget.CheckBox TrailingStopLossCheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.trailingStopLossCheckBox);

        private Android.Views.View AdditionalPropertiesContainer => FindViewById(Resource.Id.additionalPropertiesContainer);
        
        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<StopLossControl, IStopLossViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindChecked(
                    TrailingStopLossCheckBox, 
                    vm => vm.IsTrailingStopLoss);
            
            bindingSet.BindItemsSourceAndSelectedItem(
                TriggerSideTextInputLayoutDropDown, 
                vm => vm.TriggerMethods, 
                vm => vm.SelectedTriggerMethod);

            // The first function builds each row of the drop-down showing the option's Title. The
            // second gives the text of the selected item by casting it to IListOptionViewModel, so
            // every item in TriggerMethods must implement that interface or the cast throws.
            TriggerSideTextInputLayoutDropDown.Setup(
                (inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<Mobile.ViewModels.Controls.ListOption.IListOptionViewModelWithValue<Common.Domain.Trading.Protection.OrderTriggerMethod>, string>
                    .CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s.Title),
                s => ((IListOptionViewModel)s).Title);
        }

        protected override void Localize()
        {
            base.Localize();

            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
            TriggerSideTextInputLayoutDropDown.SetHint(MobileStrings.TriggerSide);
        }
    }
}
