/*
 * Binds a single check box to its view model. That one widget carries the title text, the two-way
 * checked state and the toggle command.
 */
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class SimpleCheckBoxTreeItemView : BindableConstraintView<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel>
	{
		public SimpleCheckBoxTreeItemView(Android.Content.Context context)
			: base(context)
		{
		}

		/// <summary>
		/// This layout must contain a view with the id checkBox.
		/// </summary>
		protected override int LayoutId => Resource.Layout.item_check_box_a1;

		private Android.Widget.CheckBox CheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.checkBox);

		protected override void CreateBindings(BindingDescriptionSet<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Unlike the details variant, there is no separate text view or overlay, so the title
			// is bound as the check box's own text.
			bindingSet
				.BindText(CheckBox, vm => vm.Title)
				.BindChecked(CheckBox, vm => vm.IsChecked, BindingMode.TwoWay)
				.BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand);
		}
	}
}
