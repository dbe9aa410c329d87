/*
 * An expandable profile section whose content is a bound list of editable properties followed by a
 * continue button. The base class inflates the layout and supplies the list through
 * PropertiesListViewId. This class attaches a template selector to that list, binds it to the view
 * model's Properties, and ties the button to ContinueCommand.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections;

namespace Mobile.Droid.miriNex.Views.ProfileManagement {
    /// <summary>
    /// Registers the class under a fixed Java name, so layouts can reference it by that name
    /// instead of a generated one.
    /// </summary>
    [Android.Runtime.Register("mirinex.ProfileEditableSectionView")]
    public class ProfileEditableSectionView : ProfileSectionViewBase<ProfileEditableSectionView, IEditableKycSectionViewModel> {
        public ProfileEditableSectionView(Context context) : base(context) {

        }

        public ProfileEditableSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {

        }

        private Button ContinueButton => FindViewById<Button>(Resource.Id.profileEditableSectionView_continueButton);

        protected override int LayoutId => Resource.Layout.profile_editable_section_view;

        protected override int PropertiesListViewId => Resource.Id.profileEditableSectionView_propertiesListView;

        protected override void CreateBindings(BindingDescriptionSet<ProfileEditableSectionView, IEditableKycSectionViewModel> bindingSet)
        {
          base.CreateBindings(bindingSet);

          // The template selector is set before the items source is bound, so items are created
          // with the profile property templates.
          PropertiesListView.SetItemTemplateSelector(new ProfilePropertiesTemplateSelector());
          
          bindingSet
            .BindItemsSource(PropertiesListView, model => model.Properties);

          bindingSet
            .BindClickAndEnability(ContinueButton, model => model.ContinueCommand);
        }
        protected override void Localize()
        {
          base.Localize();
          // Runs after the base localization and sets only the button caption; the button's
          // enabled state comes from the binding.
          ContinueButton.Text = MobileStrings.Form_Continue;
        }
    }
}
