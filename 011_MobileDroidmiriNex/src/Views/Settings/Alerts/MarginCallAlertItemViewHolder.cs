/*
 * Margin-call alert row. It reuses every push and email binding of PushAndEmailAlertItemViewHolder
 * and adds a combo box for picking a margin level. It is restricted to
 * MarginCallEmailAlertViewModel, which supplies the level list, the selection and the IsEnabled
 * flag.
 */
using Android.Views;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;


namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    internal class MarginCallAlertItemViewHolder<TViewModel> : PushAndEmailAlertItemViewHolder<TViewModel>
        where TViewModel : MarginCallEmailAlertViewModel
    {
        public MarginCallAlertItemViewHolder(Android.Views.View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            // Base bindings run first, then the combo box is set up and bound.
            base.CreateBindings(view, bindingSet);
            // The adapter gets two converters, one with a hint and one without, for turning margin
            // levels into text. This happens before BindComboBox hands it the DefaultMarginLevels
            // items.
            DefaultMarginLevelsComboBox.Adapter.SetPlainTextItemView(MarginLevelToStringWithHintConverter.Instance, MarginLevelToStringConverter.Instance);
            // Visible is set in code on every CreateBindings call, whatever state the layout gave
            // the combo box.
            DefaultMarginLevelsComboBox.Visibility = ViewStates.Visible;

            // The level list and the selected level come from the row's view model. The combo box
            // is disabled by the same IsEnabled flag as the rest of the row.
            bindingSet.BindComboBox(DefaultMarginLevelsComboBox,
                vm => vm.DefaultMarginLevels,
                    vm => vm.SelectedMarginLevel)
                    .BindEnability(DefaultMarginLevelsComboBox, vm => vm.IsEnabled);
        }

        #region Views 

        private ComboBox DefaultMarginLevelsComboBox => FindViewById<ComboBox>(Resource.Id.DefaultMarginLevelsComboBox);
        #endregion
    }
}
