/*
 * Builds the last profile section: a warning with a declaration and accept and decline buttons,
 * plus an upload documents area. IsWarningMessageInvisible switches between them. The property
 * list inherited from the base view gets a template selector, and its items are bound to
 * Properties, which holds both upload items and agreement items. Localize fills in the static
 * titles and button labels. Every child view property calls FindViewById again on each read
 * instead of caching the view.
 */
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Kyc.Sections.Final;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidId = Mobile.Droid.miriNex.Resource.Id;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
	/// <summary>
	/// Register sets the Java class name, so layout XML can refer to this view as
	/// mirinex.FinalSectionView.
	/// </summary>
	[Register("mirinex.FinalSectionView")]
	public class FinalSectionView : ProfileSectionViewBase<FinalSectionView, IFinalSectionViewModel>
	{
		/// <summary>
		/// Android calls the (Context, IAttributeSet) constructor when it inflates the view from
		/// XML.
		/// </summary>
		public FinalSectionView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{ }

		protected override int LayoutId => Resource.Layout.main_view_profile_section_final;

		protected override int PropertiesListViewId => AndroidId.listView;

		protected override void CreateBindings(BindingDescriptionSet<FinalSectionView, IFinalSectionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The selector picks the layout and holder for each item. It is what lets upload items
			// and agreement items share one list.
			PropertiesListView.SetItemTemplateSelector(new FinalSectionPropertyTemplateSelector());

			// IsWarningMessageInvisible feeds BindInvertedVisibility on the warning layout and
			// BindVisibility on the upload layout. One flag therefore drives the two areas in
			// opposite directions.
			bindingSet
				.BindInvertedVisibility(
					this.WarningMessageLayout,
					vm => vm.IsWarningMessageInvisible)
				.BindText(
					this.WarningMessageContentTextView,
					vm => vm.WarningMessageContentText)
				.BindText(
					this.WarningMessageDeclarationContentTextView,
					vm => vm.WarningMessageDeclarationText)
				.BindVisibility(
					this.UploadDocumentsLayout,
					vm => vm.IsWarningMessageInvisible)
				.BindClickAndEnability(
					this.AcceptWarningButton,
					vm => vm.AcceptWarningCommand)
				.BindClickAndEnability(
					this.DeclineWarningButton,
					vm => vm.DeclineWarningCommand)
				.BindItemsSource(
					this.PropertiesListView,
					vm => vm.Properties);
		}

		/// <summary>
		/// The base runs first, then these labels are set once as plain text. They are not
		/// bindings, so view model changes never update them.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();
			WarningMessageTitleTextView.Text = LocalizedStrings.MobileStrings.ProfileManagement_PleaseNoteColon;
			WarningMessageDeclarationTitleTextView.Text = LocalizedStrings.MobileStrings.DeclarationColon;
			AcceptWarningButton.Text = LocalizedStrings.MobileStrings.YesContinue;
			DeclineWarningButton.Text = LocalizedStrings.MobileStrings.NoOpenDemoAccount;
			DescriptionTextView.Text = LocalizedStrings.MobileStrings.ProfileManagement_LastStepProvideIdAndResidenceText;
		}

		/// <summary>
		/// Each read of these properties performs a new lookup.
		/// </summary>
		private Button DeclineWarningButton => FindViewById<Button>(AndroidId.fragment_final_section_button_decline);
		
		private Button AcceptWarningButton => FindViewById<Button>(AndroidId.fragment_final_section_button_accept);

		private View WarningMessageLayout => FindViewById<View>(AndroidId.fragment_final_section_message_warning_layout);

		private View UploadDocumentsLayout => FindViewById<View>(AndroidId.fragment_final_section_upload_documents_layout);

		private TextView WarningMessageDeclarationContentTextView => FindViewById<TextView>(AndroidId.fragment_final_section_message_warning_declaration_content_text_view);

		private TextView WarningMessageDeclarationTitleTextView => FindViewById<TextView>(AndroidId.fragment_final_section_message_warning_declaration_title_text_view);
		
		private TextView WarningMessageContentTextView => FindViewById<TextView>(AndroidId.fragment_final_section_message_warning_content_text_view);
		
		private TextView WarningMessageTitleTextView => FindViewById<TextView>(AndroidId.fragment_final_section_message_warning_title_text_view);
		
		private TextView DescriptionTextView => FindViewById<TextView>(AndroidId.fragment_final_section_text_view);
	}
}
