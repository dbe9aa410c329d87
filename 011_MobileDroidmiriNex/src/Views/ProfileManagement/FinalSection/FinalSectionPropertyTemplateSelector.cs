/*
 * Maps each item of the final section's property list to a view type, a layout and a view holder
 * factory. The int returned by GetItemViewType is the key that GetItemLayoutId and
 * GetViewHolderCreator switch on, so all three must agree on the same constants. Upload items pair
 * the upload document layout with ProfileDocumentUploadView. Agreement items pair the boolean
 * property block with ProfileAgreementPropertyViewHolder.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using System;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	public class FinalSectionPropertyTemplateSelector : IExtendedTemplateSelector
	{
		/// <summary>
		/// The values only need to be distinct. A new item kind needs a constant plus a case in all
		/// three methods, or one of the switches throws.
		/// </summary>
		private const int UploadDocumentType = 1;
		private const int AgreementType = 2;

		public int GetItemViewType(object viewModel)
		{
			// The upload check runs first, so a view model that implements both interfaces gets
			// UploadDocumentType.
			if (viewModel is IKycProfileDocumentUploadViewModel)
				return UploadDocumentType;

			if (viewModel is IKycProfileAgreementPropertyViewModel)
				return AgreementType;

			// Any other type throws. For a null item the ?. makes the message end right after the
			// colon.
			throw new ArgumentOutOfRangeException(nameof(viewModel), "Unknown view model type: " + viewModel?.GetType().Name);
		}

		public int GetItemLayoutId(int fromViewType)
		{
			switch (fromViewType)
			{
				case UploadDocumentType:
					return Resource.Layout.template_kyc_profile_section_upload_document;

				case AgreementType:
					return Resource.Layout.template_boolean_property_block;

				default:
					// Only the two constants returned above are accepted; any other int throws
					// here and in GetViewHolderCreator.
					throw new ArgumentOutOfRangeException(nameof(fromViewType), string.Format("Unexpected view type: {0}", fromViewType));
			}
		}

		public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			switch (viewType)
			{
				case UploadDocumentType:
					return (itemView, context) => new ProfileDocumentUploadView(itemView, context);

				case AgreementType:
					return (itemView, context) => new ProfileAgreementPropertyViewHolder(itemView, context);

				default:
					throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unexpected view type: {0}", viewType));
			}
		}
	}
}
