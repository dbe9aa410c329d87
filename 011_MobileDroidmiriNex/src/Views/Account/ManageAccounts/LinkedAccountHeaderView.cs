/*
 * Renders the collapsed selected item of the linked account selector. The template selector below
 * creates it with the profile_linked_account_header_view layout. Its bindings show the account
 * title, an icon chosen by whether the account is live, a swap icon shown for swap-free accounts,
 * and a broker logo. All lookups run against Content, the inflated item layout.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountHeaderView : BaseListItemView<LinkedAccountHeaderView, ILinkedAccountViewModel>
    {
        public LinkedAccountHeaderView(
            IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) :
            base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<LinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // BindDrawableId maps IsLive to a resource: true gives cw_switch_to_live and false
            // gives cw_switch_to_demo. The broker logo receives BrokerLogoViewModel as its data
            // context, and its visibility follows that view model's IsVisible.
            bindingSet
                .BindText(LinkedTraderAccountLogin, vm => vm.Title)
                .BindDrawableId(
                    AccountIconImageView,
                    model => model.IsLive,
                    isLive => isLive ? Resource.Drawable.cw_switch_to_live : Resource.Drawable.cw_switch_to_demo)
                .BindVisibility(SwapIcon, model => model.IsSwapFree)
                .BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
                .BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
        }

        #region Views

        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.accountIconImageView);
        private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.linkedTraderAccountLoginView);
        private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.brokerLogoView);
        private View SwapIcon => Content.FindViewById(Resource.Id.swapIcon);

        #endregion
    }
}
