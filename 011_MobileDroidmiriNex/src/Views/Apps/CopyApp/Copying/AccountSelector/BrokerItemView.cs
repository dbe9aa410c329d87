/*
 * Renders one broker row of the account selector list by binding the item view model's Title into
 * a single text view of the inflated row layout.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    public class BrokerItemView : BaseListItemView<BrokerItemView, IBrokerAccountSelectorItemViewModel>
    {
        public BrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The text view is looked up inside Content on every access instead of being cached in a
        /// field, so it only resolves once the row layout has been inflated.
        /// </summary>
        private TextView BrokerNameWithPlantStatusTextView => Content.FindViewById<TextView>(Resource.Id.BrokerNameWithPlantStatusTextView);

        protected override void CreateBindings(BindingDescriptionSet<BrokerItemView, IBrokerAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The broker name and plant status come as one preformatted string in Title.
            bindingSet.BindText(BrokerNameWithPlantStatusTextView, vm => vm.Title);
        }
    }
}
