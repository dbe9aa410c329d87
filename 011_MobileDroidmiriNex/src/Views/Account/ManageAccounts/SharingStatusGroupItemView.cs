/*
 * Renders a sharing status group header row in the linked accounts combo box.
 * LinkedAccountsSelectorTemplateSelector creates it for IAccountSharingStatusGroupViewModel items,
 * and it binds only the group Title to one text view.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class SharingStatusGroupItemView : BaseListItemView<SharingStatusGroupItemView, IAccountSharingStatusGroupViewModel>
    {
        public SharingStatusGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) 
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SharingStatusGroupItemView, IAccountSharingStatusGroupViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The title is the only binding, and the selector marks these rows as not clickable.
            bindingSet.BindText(StatusTextView, vm => vm.Title);
        }

        /// <summary>
        /// The text view is looked up inside Content, the inflated template, and not in a parent
        /// view.
        /// </summary>
        private TextView StatusTextView => Content.FindViewById<TextView>(Resource.Id.linkedAccountStatusTextView);
        
        private bool DoNotMoveRegion => throw new System.InvalidOperationException();
    }
}
