/*
 * Displays one alias entry of a check-box tree: a check box whose caption, checked state and
 * toggling come from the bound view model, and an image button that runs the view model's command
 * for opening symbol aliases. It has only a Context constructor, so it is built in code, as the
 * group view's item factory does.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using AppCompatImageButton = AndroidX.AppCompat.Widget.AppCompatImageButton;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class AliasCheckBoxTreeItemView : BindableConstraintView<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel>
	{
		public AliasCheckBoxTreeItemView(Context context) : base(context) { }
		protected override int LayoutId => Resource.Layout.control_alias_check_box_tree_item;

		protected override void CreateBindings(BindingDescriptionSet<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet
				.BindText(CheckBox, vm => vm.Title)
				.BindChecked(CheckBox, vm => vm.IsChecked)
				.BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand)
				.BindClickAndEnability(OpenSymbolAliasesImageButton, vm => vm.OpenSymbolAliasesCommand);
		}

		/// <summary>
		/// Looked up on every access rather than cached; the layout named by LayoutId must define
		/// this id with the CheckBoxTreeItemView prefix as well as the alias-prefixed button id
		/// below.
		/// </summary>
		private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.CheckBoxTreeItemView_CheckBox);

		private AppCompatImageButton OpenSymbolAliasesImageButton => FindViewById<AppCompatImageButton>(Resource.Id.AliasCheckBoxTreeItemView_OpenSymbolAliasesImageButton);
	}
}
