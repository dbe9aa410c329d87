/*
 * A sealed combo box row for a symbol selector item that binds the item's Title to its text. Here
 * the inflated Content itself is the text view, so no child lookup is needed. As with the header
 * row, the private constructor makes CreateAndInitialize the only way to get an instance, and that
 * factory calls Initialize before returning.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.ActionBar
{
	public sealed class SymbolSelectorComboboxItemView : BaseListItemView<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel>
	{
		private SymbolSelectorComboboxItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		/// <summary>
		/// The as-cast yields null if the layout root is not a TextView.
		/// </summary>
		private TextView SymbolSelectorComboboxItemContent => Content as TextView;

		public int DoNotMoveRegion => 0;

		public static SymbolSelectorComboboxItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			var result = new SymbolSelectorComboboxItemView(layoutInflaterHolder, dataContext, parent, templateId);
			result.Initialize();
			return result;
		}

		protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(SymbolSelectorComboboxItemContent, vm => vm.Title);
		}
	}
}
