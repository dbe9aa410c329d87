/*
 * A RecyclerView holder for a sharing status group header. It binds the group Title to the same
 * linkedAccountStatusTextView id that SharingStatusGroupItemView uses in the combo box.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class SharingStatusGroupViewHolder : BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>
    {
        public SharingStatusGroupViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IAccountSharingStatusGroupViewModel>, IAccountSharingStatusGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Only the title is bound; the holder adds nothing beyond the base class bindings.
            bindingSet.BindText(StatusTextView, vm => vm.Title);
        }

        /// <summary>
        /// The lookup goes through the holder's own FindViewById, while the combo box view uses
        /// Content.FindViewById.
        /// </summary>
        private TextView StatusTextView => FindViewById<TextView>(Resource.Id.linkedAccountStatusTextView);
        
        private bool DoNotMoveRegion => throw new System.InvalidOperationException();
    }
}
