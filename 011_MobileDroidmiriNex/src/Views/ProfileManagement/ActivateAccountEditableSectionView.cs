/*
 * Shows an editable profile section as a list of properties. LayoutId and PropertiesListViewId
 * tell the base type which layout and list view to use. CreateBindings fills that list from the
 * view model's Properties and picks each row's layout through ProfilePropertiesTemplateSelector.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// Registers the class with Java under this name, so Android layout XML can refer to the view.
    /// </summary>
    [Register("mirinex.ActivateAccountEditableSectionView")]
    public class ActivateAccountEditableSectionView : ProfileSectionViewBase<
        ActivateAccountEditableSectionView,
        IEditableKycSectionViewModel>
    {
        public ActivateAccountEditableSectionView(Context context) : base(context)
        {
        }

        public ActivateAccountEditableSectionView(Context context, IAttributeSet attributeSet) : base(context,
            attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.ActivateAccountEditableSectionView;
        protected override int PropertiesListViewId => Resource.Id.PropertiesListView;

        protected override void CreateBindings(BindingDescriptionSet<ActivateAccountEditableSectionView, IEditableKycSectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The selector is attached before Properties is bound as the items source.
            PropertiesListView.SetItemTemplateSelector(new ProfilePropertiesTemplateSelector());

            bindingSet
                .BindItemsSource(PropertiesListView, model => model.Properties);
        }
    }
}
