/*
 * The document upload form. It has take-photo and pick-from-gallery buttons bound to commands, and
 * a recycler listing Documents with one DocumentRecyclerViewHolder per row.
 * ProfileDocumentUploadView sets this form's data context to its UploadFormViewModel, so the
 * bindings here run against that model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using AndroidId = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	[Register("mirinex.ProfileDocumentUploadFormView")]
	public class ProfileDocumentUploadFormView : BindableView<ProfileDocumentUploadFormView, IKycProfileDocumentUploadFormViewModel>
	{
		public ProfileDocumentUploadFormView(Context context, IAttributeSet attrs)
			:
			base(context, attrs)
		{ }

		protected override int LayoutId => Resource.Layout.template_document_upload_form;

		protected override void CreateBindings(BindingDescriptionSet<ProfileDocumentUploadFormView, IKycProfileDocumentUploadFormViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			var takePhotoButton = FindViewById<MaterialButton>(Resource.Id.view_document_upload_form_takePhoto);
			var pickFromGalleryButton = FindViewById<MaterialButton>(Resource.Id.view_document_upload_form_pickFromGallery);
			var documentsRecyclerView = FindViewById<DecoratedRecyclerView>(AndroidId.view_document_upload_form_recyclerView);

			// The list has a single row kind, so one holder factory is set directly instead of a
			// template selector.
			documentsRecyclerView.SetViewHolderCreator((itemView, context) => new DocumentRecyclerViewHolder(itemView, context));
			
			bindingSet
				.BindClickAndEnability(takePhotoButton, model => model.TakeDocumentCommand)
				.BindClickAndEnability(pickFromGalleryButton, model => model.PickDocumentCommand)
				.BindItemsSource(documentsRecyclerView, vm => vm.Documents);
		}

		/// <summary>
		/// The button labels are set before base.Localize, unlike the other views in this folder.
		/// If the base writes these buttons, its text wins. The lookups use the same ids as
		/// CreateBindings.
		/// </summary>
		protected override void Localize()
		{
			FindViewById<MaterialButton>(AndroidId.view_document_upload_form_takePhoto).Text = MobileStrings.TakePhoto;
			FindViewById<MaterialButton>(AndroidId.view_document_upload_form_pickFromGallery).Text = MobileStrings.Gallery;
			base.Localize();
		}
	}
}
