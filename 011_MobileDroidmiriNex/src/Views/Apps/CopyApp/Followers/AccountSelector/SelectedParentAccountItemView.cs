/*
 * A reduced form of the parent-account row used for the selected entry. It binds only the login
 * text and the live-or-demo icon, leaving out the details line that ParentAccountItemView shows.
 */
using System.Linq.Expressions;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector
{
    public class SelectedParentAccountItemView : BaseListItemView<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel>
    {
        /// <summary>
        /// Unlike ParentAccountItemView, the template here is fixed to
        /// selected_parent_account_item_view. That is the same layout CopyAccountSelectorView sets
        /// as its combo box's SelectedItemTemplateId.
        /// </summary>
        public SelectedParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent) : base(layoutInflaterHolder, dataContext, parent, Resource.Layout.selected_parent_account_item_view)
        {
        }
        
        private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.account_login_text_view);
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.account_icon_image_view);

        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(AccountLoginTextView, vm => vm.Title)
                      .BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? Resource.Drawable.ic_broker : Resource.Drawable.ic_demo_2_small);
        }
    }
}
