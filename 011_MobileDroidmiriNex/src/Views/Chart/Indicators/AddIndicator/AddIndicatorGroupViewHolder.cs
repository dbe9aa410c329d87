/*
 * Binds one group row of the add-indicator tree to its view model. The row shows the group name
 * and switches its font while the group is expanded. An arrow checkbox mirrors the same expanded
 * state, and tapping the row runs the toggle command. Bindings are declared in CreateBindings
 * after the base ones.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;


namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
    public class AddIndicatorGroupViewHolder : BaseRecyclerViewHolder<IAddIndicatorGroupViewModel>
    {
        public AddIndicatorGroupViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAddIndicatorGroupViewModel>, IAddIndicatorGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var nameTextView = view.FindViewById<TextView>(Resource.Id.addIndicatorGroupNameTextView);
            bindingSet.BindText(nameTextView, vm => vm.Name);
            // IsExpanded drives both the name font here and the arrow checkbox below, so one
            // toggle updates both together.
            bindingSet.BindIsSelectedFontFamily(nameTextView, vm => vm.IsExpanded);

            var arrowCheckBox = view.FindViewById<CheckBox>(Resource.Id.arrowCheckBox);
            bindingSet.BindChecked(arrowCheckBox, model => model.IsExpanded);
            // The click is bound on the whole row view rather than the arrow, so tapping anywhere
            // in the group row runs ToggleIsExpandedCommand.
            bindingSet.BindClickAndEnability(view, model => model.ToggleIsExpandedCommand);
        }
    }
}
