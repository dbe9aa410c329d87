/*
 * Combo box template selector that adds per-view-type factories building list item views from an
 * inflater holder, data context, parent and int. It also adds a separate factory for the selected
 * item and a clickability test per view model.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	public interface IExtendedTemplateSelectorForComboBox : IMvxTemplateSelector
	{
		Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType);

		BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent);

		bool IsClickable(object viewModel);
	}
}
