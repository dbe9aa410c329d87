/*
 * A combo box header row that shows a symbol selector item's Title in a text view found inside
 * Content. The constructor is private, so callers must go through CreateAndInitialize. That
 * factory builds the view and calls Initialize before returning it, so callers never receive an
 * uninitialized header.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.ActionBar
{
	public class SymbolSelectorComboboxHeaderView : BaseListItemView<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel>
	{
		private SymbolSelectorComboboxHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		private TextView SymbolSelectorComboboxContent => Content.FindViewById<TextView>(Resource.Id.symbolSelectorComboboxContent);

		public static SymbolSelectorComboboxHeaderView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			// Initialize is called right after construction, so the returned view already has its
			// bindings set up.
			var result = new SymbolSelectorComboboxHeaderView(layoutInflaterHolder, dataContext, parent, templateId);
			result.Initialize();
			return result;
		}

		protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(SymbolSelectorComboboxContent, vm => vm.Title);
		}
	}
}
