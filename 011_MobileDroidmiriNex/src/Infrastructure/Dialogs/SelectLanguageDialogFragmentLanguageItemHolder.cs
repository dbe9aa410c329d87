/*
 * Builds one row of the language picker from a SelectLanguageItemViewModel by binding, in
 * CreateBindings, the title text, the row's Selected state, the flag image and the row tap. The
 * image and text views are looked up by resource id when each binding is made.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	/// <summary>
	/// Row for one language in the language picker: its flag and name; the row of the current
	/// language is selected, and a tap picks the language.
	/// </summary>
	public class SelectLanguageDialogFragmentLanguageItemHolder : BaseRecyclerViewHolder<SelectLanguageItemViewModel>
	{
		private ImageView FlagImageView => FindViewById<ImageView>(Resource.Id.recycler_view_item_language_image_view);
		private TextView Title => FindViewById<TextView>(Resource.Id.title);

		public SelectLanguageDialogFragmentLanguageItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<SelectLanguageItemViewModel>, SelectLanguageItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The title and the selected state are OneTime bindings, so the row shows their values
			// when bound and does not follow later changes of IsSelected.
			bindingSet.BindText(Title, vm => vm.Title, BindingMode.OneTime);
			bindingSet.BindProperty(view, v => v.Selected, vm => vm.IsSelected, BindingMode.OneTime);
			// The converter turns the culture name into the flag's image resource id.
			bindingSet.BindImageResourceFromId(FlagImageView, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
			bindingSet.BindClick(view, vm => vm.SelectCommand);
		}
	}
}
