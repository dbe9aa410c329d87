/*
 * A view holder for document upload items in the final section list. HasErrors turns on the error
 * background and the error message. The title, description and info button come from the item. The
 * nested form view gets UploadFormViewModel as its own data context.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using AndroidId = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	public class ProfileDocumentUploadView : BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>
	{
		public ProfileDocumentUploadView(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{ }

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>, IKycProfileDocumentUploadViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Both resource ids go to BoolToResourceConverter, and HasErrors chooses between them:
			// the error background colour or Android's transparent colour. The holder's root view
			// gets the chosen background.
			bindingSet
				.BindBackgroundResourceId(
					view,
					vm => vm.HasErrors,
					BoolToResourceConverter.Instance,
					new BoolToIntConverterValues(Resource.Color.template_kyc_upload_document_view_background_error, Android.Resource.Color.Transparent))
				.BindDataContext(
					this.DocumentUploadForm,
					model => model.UploadFormViewModel)
				.BindVisibility(
					this.ErrorTextView,
					vm => vm.HasErrors)
				.BindText(
					Title,
					vm => vm.Title)
				.BindClickAndEnability(
					TitleInfoImageButton,
					vm => vm.TitleInfoCommand)
				.BindVisibilityFromCommandExecutability(
					TitleInfoImageButton,
					vm => vm.TitleInfoCommand)
				.BindText(
					Description,
					vm => vm.Description);
		}

		/// <summary>
		/// The error text is set on the same id as ErrorTextView, but this lookup goes through the
		/// view passed in.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			var errorTextView = view.FindViewById<TextView>(AndroidId.template_kyc_upload_document_error_textView);
			errorTextView.Text = Mobile.LocalizedStrings.MobileStrings.ProfileDocumentUploadView_PleaseUploadAValidDocument;
		}

		/// <summary>
		/// Each read calls FindViewById on the holder again.
		/// </summary>
		private ProfileDocumentUploadFormView DocumentUploadForm => FindViewById<ProfileDocumentUploadFormView>(AndroidId.template_kyc_upload_document_documentUploadForm);
		private TextView ErrorTextView => FindViewById<TextView>(AndroidId.template_kyc_upload_document_error_textView);
		private TextView Title => FindViewById<TextView>(AndroidId.template_upload_document_title);
		private AppCompatImageButton TitleInfoImageButton => FindViewById<AppCompatImageButton>(AndroidId.template_upload_document_title_info);
		private TextView Description => FindViewById<TextView>(AndroidId.template_kyc_upload_document_description_textView);
	}
}
