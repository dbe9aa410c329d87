/*
 * Renders toolbar items as a horizontal row. The base items control builds one child view per view
 * model inside a horizontal LinearLayout. Menu view models get a ToolbarMenuButtonView with its
 * own popup, and every other item gets an IconButtonView; each is bound through its DataContext.
 */
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.HorizontalIconButtonsView")]
public class HorizontalIconButtonsView(Context context, IAttributeSet? attrs)
	: ItemsControl<IToolbarItemViewModel>(context, attrs)
{
	protected override ViewGroup CreateItemsPanel() => new LinearLayout(Context) { Orientation = Orientation.Horizontal };

	protected override View CreateViewByViewModel(IToolbarItemViewModel viewModel)
	{
		// The menu check has to come first. A view model that also implements the menu interface
		// would otherwise fall through to a plain icon button.
		if(TryGetMenuButton(viewModel, out var result))
			return result!;
		return new IconButtonView(Context!){DataContext = viewModel};
	}

	private bool TryGetMenuButton(IToolbarItemViewModel viewModel, out View? view)
	{
		if (viewModel is IToolbarMenuViewModel menu)
		{
			view = new ToolbarMenuButtonView(Context!) { DataContext = menu };
			return true;
		}
		view = null;
		return false;
	}
}
