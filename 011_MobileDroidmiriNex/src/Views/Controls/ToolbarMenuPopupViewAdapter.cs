/*
 * The adapter behind the toolbar menu popup, which shows only items whose IsVisible is true.
 * Count, GetPosition and GetRawItem all work on that filtered sequence, so list positions refer to
 * visible items only. Rows come from the creator given to SetDropdownItemViewCreator. A click on a
 * row raises ItemClicked and then executes the clicked item's command.
 */
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls;

public class ToolbarMenuPopupViewAdapter : MvxAdapter
{
	private Func<IMvxLayoutInflaterHolder, object, ViewGroup?, int, ToolbarMenuItemView?>? _dropdownItemViewCreator;

	public ToolbarMenuPopupViewAdapter(Context context) : base(context,
		new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null)) { }

	protected ToolbarMenuPopupViewAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
		transfer) { }

	
	/// <summary>
	/// This is re-evaluated on every access, so visibility changes take effect the next time the
	/// list asks for Count or an item. For example, with A visible, B hidden and C visible,
	/// position 1 is C.
	/// </summary>
	private IEnumerable<IToolbarItemViewModel> VisibleItems
	{
		get
		{
			if (ItemsSource is null)
				return Array.Empty<IToolbarItemViewModel>();

			return ItemsSource.Cast<IToolbarItemViewModel>().Where(i => i.IsVisible);
		}
	}
	public override int Count => VisibleItems.Count();
	public event Action? ItemClicked;

	protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup? parent, int templateId)
	{
		// Falls back to the base view for any other template, or when no creator has been set.
		if (templateId != ItemTemplateId || _dropdownItemViewCreator is null) return base.CreateBindableView(dataContext, parent, templateId);

		// Hidden items also get the base view, so the custom row and its click handler are only
		// attached to visible items.
		if (dataContext is IToolbarItemViewModel item && !item.IsVisible)
			return base.CreateBindableView(dataContext, parent, templateId);

		var view = _dropdownItemViewCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId)!;
		view.Content.Click += new EventHandler(OnItemClicked).AsWeak();
		return view;
	}

	public override int    GetPosition(object item) => VisibleItems.GetPosition(item);
	public override object GetRawItem(int position) => VisibleItems.ElementAt(position);

	public void SetDropdownItemViewCreator(
		Func<IMvxLayoutInflaterHolder, object, ViewGroup?, int, ToolbarMenuItemView?> itemCreator)
	{
		_dropdownItemViewCreator = itemCreator;
	}

	private void OnItemClicked(object? sender, EventArgs e)
	{
		var itemView = (View)sender!;
		// Only rows currently inside a ListView are handled, because their position is read from
		// that list.
		if ( itemView.Parent is not ListView listView) return;
		// ItemClicked is raised before the command runs, so the popup starts closing first.
		ItemClicked?.Raise();

		var position = listView.GetPositionForView(itemView);
		if (ItemsSource is not null)
		{
			// The list position is in visible-item terms, which matches the filtered VisibleItems
			// sequence.
			var item = VisibleItems.ElementAt(position);
			item.Command?.Execute();
		}
		else
		{
			LoggerFactory.GetClassLogger(nameof(ToolbarMenuPopupViewAdapter)).DevError("Not expected null in toolbar menu popup view adapter");
		}
	}
}
