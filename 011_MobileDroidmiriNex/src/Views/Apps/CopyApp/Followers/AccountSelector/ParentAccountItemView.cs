/*
 * A list row for a parent account in the copy account selector. It binds the account login, a
 * live-or-demo icon and the account's details line from an IParentAccountSelectorItemViewModel.
 */
using System.Linq.Expressions;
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
    public class ParentAccountItemView : BaseListItemView<ParentAccountItemView, IParentAccountSelectorItemViewModel>
    {
        /// <summary>
        /// The template id comes from the caller, so this class can serve any layout that contains
        /// these three view ids.
        /// </summary>
        public ParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.account_login_text_view);
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.account_icon_image_view);
        private TextView ParentAccountDetailsTextView => Content.FindViewById<TextView>(Resource.Id.parent_account_details_text_view);
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(AccountLoginTextView, vm => vm.Title)
                      .BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? Resource.Drawable.ic_broker : Resource.Drawable.ic_demo_2_small)
                      .BindText(ParentAccountDetailsTextView, vm => vm.Details);
        }
    }
}
