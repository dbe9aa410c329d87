/*
 * Displays a check-box tree group that has a settings button. The title check box shows the view
 * model's title and checked state and runs its toggle command. The image button opens settings and
 * is shown only when SettingsVisible says so. Unlike the plain group view, it has no item list or
 * progress bar.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.CheckBox;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using AppCompatImageButton = AndroidX.AppCompat.Widget.AppCompatImageButton;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
	public class CheckBoxTreeGroupWithSettingsView : BindableConstraintView<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel>
	{
		public CheckBoxTreeGroupWithSettingsView(Context context) : base(context) { }

		[UsedImplicitly]
		public CheckBoxTreeGroupWithSettingsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		/// <summary>
		/// Reuses the collapsible float/bool setting layout, so the ids looked up below follow that
		/// layout's naming.
		/// </summary>
		protected override int LayoutId => Resource.Layout.collapsible_float_bool_setting;

		protected override void CreateBindings(BindingDescriptionSet<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet
				.BindText(TitleCheckBox, vm => vm.Title)
				.BindOneWay(TitleCheckBox, (v, value) => v.CheckedState = ((bool?)value).ToCheckedState(), vm => vm.IsChecked)
				.BindClickAndEnability(TitleCheckBox, vm => vm.ToggleIsCheckedCommand)
				.BindClickAndEnability(SettingsImageButton, vm => vm.OpenSettingsCommand)
				.BindVisibility(SettingsImageButton, vm => vm.SettingsVisible);
		}

		private MaterialCheckBox TitleCheckBox => FindViewById<MaterialCheckBox>(Resource.Id.CollapsibleFloatBoolSettingView_TitleCheckBox);
		private AppCompatImageButton SettingsImageButton => FindViewById<AppCompatImageButton>(Resource.Id.CollapsibleFloatBoolSettingView_SettingsImageButton);

	}
}
