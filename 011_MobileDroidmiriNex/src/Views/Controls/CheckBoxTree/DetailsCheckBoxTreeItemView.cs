/*
 * Binds a check box row with a separate title and description to its view model. Checked state is
 * two-way, so a tap updates the model. A touch overlay is bound to the toggle command through
 * BindClickAndEnability.
 */
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class DetailsCheckBoxTreeItemView : BindableConstraintView<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel>
	{
		public DetailsCheckBoxTreeItemView(Android.Content.Context context)
			: base(context)
		{
		}

		/// <summary>
		/// This layout must contain views with the ids check_box, title_text, description_text and
		/// touchOverlay, because the properties below look them up by those ids.
		/// </summary>
		protected override int LayoutId => Resource.Layout.item_check_box_a2;

		protected override void CreateBindings(BindingDescriptionSet<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(TitleText, vm => vm.Title)
				.BindText(DescriptionText, vm => vm.Description)
				.BindChecked(CheckBox, vm => vm.IsChecked, BindingMode.TwoWay)
				.BindClickAndEnability(TouchOverlay, vm => vm.ToggleIsCheckedCommand);
		}

		private Android.Widget.CheckBox CheckBox => FindViewById<Android.Widget.CheckBox>(Resource.Id.check_box);

		private Android.Widget.TextView TitleText => FindViewById<Android.Widget.TextView>(Resource.Id.title_text);

		private Android.Widget.TextView DescriptionText => FindViewById<Android.Widget.TextView>(Resource.Id.description_text);

		private Android.Views.View TouchOverlay => FindViewById<Android.Views.View>(Resource.Id.touchOverlay);
	}
}
