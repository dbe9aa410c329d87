/*
 * Binds one row of the document list in the upload form. The document name goes through a format
 * string, and the row's State decides which of three indicators is shown. All three indicators
 * read the same State. Each one gives the converter a different state value: Uploading for the
 * progress bar, Uploaded for the ok image and Error for the error image.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Sections.Final;
using AndroidId = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	/// <seealso cref="IKycProfileSingleDocumentViewModel"/>
	public class DocumentRecyclerViewHolder : BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>
	{
		public DocumentRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{ }

		/// <summary>
		/// The base bindings are created first. The child views are then looked up inside the item
		/// view passed in, not through the holder.
		/// </summary>
		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>, IKycProfileSingleDocumentViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var name = view.FindViewById<TextView>(AndroidId.document_name_txt);
			var okImage = view.FindViewById<ImageView>(AndroidId.document_ok_img);
			var errorImage = view.FindViewById<ImageView>(AndroidId.document_error_img);
			var loadingProgressBar = view.FindViewById<ProgressBar>(AndroidId.loadingProgressBar);

			// The localized ProfileManagement_UploadDocumentName string is passed to
			// StringFormatConverter as its parameter. The shown text is therefore built from that
			// string together with Name, not from Name alone.
			bindingSet.BindText(name, vm => vm.Name, StringFormatConverter.Instance, MobileStrings.ProfileManagement_UploadDocumentName)
					  .BindVisibility(loadingProgressBar,
									  vm => vm.State,
									  EqualToVisibleNotEqualToGoneConverter.Instance,
									  KycProfileDocumentState.Uploading)
					  .BindVisibility(okImage,
									  vm => vm.State,
									  EqualToVisibleNotEqualToGoneConverter.Instance,
									  KycProfileDocumentState.Uploaded)
					  .BindVisibility(errorImage,
									  vm => vm.State,
									  EqualToVisibleNotEqualToGoneConverter.Instance,
									  KycProfileDocumentState.Error);
		}
	}
}
