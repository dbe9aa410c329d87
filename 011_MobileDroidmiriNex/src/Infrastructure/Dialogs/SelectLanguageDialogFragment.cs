using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	/// <summary>
	/// Dialog that lists the app's languages; a tap on a row applies that language, and cancelling
	/// and touching outside both run the same command.
	/// </summary>
	public sealed class SelectLanguageDialogFragment : BaseDialogFragment<ISelectLanguageDialogViewModel>
	{
		private DecoratedRecyclerView LanguagesList => FindViewById<DecoratedRecyclerView>(Resource.Id.languagesList);
		private TextView Title => FindViewById<TextView>(Resource.Id.topTextView);
		private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.cancelButton);

		protected override int LayoutId => Resource.Layout.select_language_dialog_fragment;

		protected override bool IsTouchOutsideCancelable => true;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<ISelectLanguageDialogViewModel>, ISelectLanguageDialogViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The item holder must be set before the items source is bound.
			LanguagesList.SetViewHolderCreator(
				(itemView, context) => new SelectLanguageDialogFragmentLanguageItemHolder(itemView, context));

			bindingSet
				.BindItemsSource(LanguagesList, vm => vm.Languages);
			bindingSet
				.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);

			bindingSet
				.Bind(this)
				.For("TouchedOutside")
				.To(vm => vm.CancelCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			Title.Text = MobileStrings.Language;
			CancelButton.Text = MobileStrings.Cancel;
		}
	}
}
