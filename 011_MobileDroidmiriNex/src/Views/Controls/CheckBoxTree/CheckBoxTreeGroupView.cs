/*
 * Displays a group in a check-box tree: a tri-state title check box, a vertical list of child
 * items, and a progress bar shown while the group updates. Once the layout is ready, it installs a
 * factory on the items control that picks each child's view type from the interface its view model
 * implements. Its bindings feed the view model's Items into that control. The Register attribute
 * and the attribute-set constructor let it be declared in XML layouts.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.CheckBox;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    [Android.Runtime.Register("mirinex.CheckBoxTreeGroupView")]
	public class CheckBoxTreeGroupView : BindableConstraintView<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel>
	{
		public CheckBoxTreeGroupView(Context context) : base(context) { }

		[UsedImplicitly]
		public CheckBoxTreeGroupView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override int LayoutId => Resource.Layout.check_box_tree_group_view;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			// The factory is set in OnLayoutReady, after the items control exists. Checks run
			// alias first, then details, so a view model implementing both gets the alias view.
			// Anything else falls back to the simple item view.
			ItemsControl.SetViewFactory((vm, context) =>
			{
				var aliasViewModel = vm as IAliasCheckBoxTreeItemViewModel;
				if(aliasViewModel != null)
				{
					return new AliasCheckBoxTreeItemView(context){DataContext = aliasViewModel};
				}
				var detailsViewModel = vm as IDetailsCheckBoxTreeItemViewModel;
				if(detailsViewModel != null)
				{
					return new DetailsCheckBoxTreeItemView(context){DataContext = detailsViewModel };
				}
				return new SimpleCheckBoxTreeItemView(context){DataContext = vm.CastTo<ISimpleCheckBoxTreeItemViewModel>()};
			});
		}

	    protected override void CreateBindings(BindingDescriptionSet<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			bindingSet.BindText(TitleCheckBox, vm => vm.Title)
				.BindOneWay(TitleCheckBox, (v, value) => v.CheckedState = value.ToCheckedState(), vm => vm.IsChecked)
				.BindClickAndEnability(TitleCheckBox, vm => vm.ToggleIsCheckedCommand)
				.BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Items)
				.BindVisibility(ProgressBar, vm => vm.IsUpdating);
		}

		private MaterialCheckBox TitleCheckBox => FindViewById<MaterialCheckBox>(Resource.Id.CheckBoxTreeGroupView_TitleCheckBox);
		private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.CheckBoxTreeGroupView_ItemsControl);
		private Android.Widget.ProgressBar ProgressBar => FindViewById<Android.Widget.ProgressBar>(Resource.Id.CheckBoxTreeGroupView_ProgressBar);
	}
}
