/*
 * A list item that shows a broker entry in the copy account selector. Its single text view is
 * bound to the item view model's Title.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector
{
    public class BrokerItemView : BaseListItemView<BrokerItemView, IBrokerAccountSelectorItemViewModel>
    {
        /// <summary>
        /// Inflation and data-context setup are left to the base class. templateId chooses the
        /// layout whose content holds the text view.
        /// </summary>
        public BrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }
        
        /// <summary>
        /// Looked up in Content, the inflated item layout, rather than on the item view itself.
        /// </summary>
        private TextView BrokerNameWithPlantStatusTextView => Content.FindViewById<TextView>(Resource.Id.broker_name_with_plant_status_text_view);

        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BrokerItemView, IBrokerAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindText(BrokerNameWithPlantStatusTextView, vm => vm.Title);
        }
    }
}
