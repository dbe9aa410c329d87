/*
 * One row of the toolbar popup menu, showing an item's title and an icon chosen by its kind. The
 * constructor is private, so rows are built through CreateAndInitialize. The popup adapter uses
 * that method as its dropdown row factory, and it calls Initialize right after construction.
 */
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using Core.Binding.BindingContext;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls;

public sealed class ToolbarMenuItemView : BaseListItemView<ToolbarMenuItemView, IToolbarItemViewModel>
{
	private ToolbarMenuItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(
		layoutInflaterHolder, dataContext, parent, templateId) { }

	/// <summary>
	/// The row view is searched within the inflated Content on every access.
	/// </summary>
	private ImageView ImageView => Content.FindViewById<ImageView>(Resource.Id.image);

	private TextView TitleTextView => Content.FindViewById<TextView>(Resource.Id.title);

	public static ToolbarMenuItemView CreateAndInitialize(
		IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
	{
		var result = new ToolbarMenuItemView(layoutInflaterHolder, dataContext, parent, templateId);
		result.Initialize();
		return result;
	}

	protected override void CreateBindings(BindingDescriptionSet<ToolbarMenuItemView, IToolbarItemViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		// Both bindings are chained on the same set. The icon is the drawable id the converter
		// returns for the item's kind.
		bindingSet.BindText(TitleTextView, vm => vm.Title)
			.BindImageResourceFromId(ImageView, vm => vm.Kind,
				ToolbarMenuItemKindToImageConverter.Instance);
	}
}
