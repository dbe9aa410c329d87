/*
 * Renders the compact form of a parent account, with only its login and a live or demo icon. It
 * uses a fixed selected account layout and binds no details or confirmation state.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    public class SelectedParentAccountItemView : BaseListItemView<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel>
    {
        /// <summary>
        /// Unlike the list item views, this constructor takes no template id and always passes the
        /// selected account layout to the base.
        /// </summary>
        public SelectedParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
            : base(layoutInflaterHolder, dataContext, parent, Resource.Layout.item_copy_account_selector_selected_account)
        {
        }

        protected override void CreateBindings(BindingDescriptionSet<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(AccountLoginTextView, vm => vm.Title);
            // Uses the same IsLive to drawable mapping as ParentAccountItemView: the real status
            // icon when true and the demo icon when false.
            bindingSet.BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? Resource.Drawable.icon_account_real_status : Resource.Drawable.icon_account_demo_status);
        }

        /// <summary>
        /// Looked up inside Content on each access, so the layout must be inflated first.
        /// </summary>
        private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.AccountLoginTextView);
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.AccountIconImageView);
    }
}
