/*
 * Recycler view holder for one account row in the investment selection dialog. It binds the
 * account title, a live or demo icon, the account details and the copy-trading text. The whole row
 * view is bound to ClickCommand for both clicks and enabled state.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SelectInvestment
{
    public class SelectInvestmentDialogFragmentAccountsListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>
    {
        public SelectInvestmentDialogFragmentAccountsListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>, ISelectInvestmentAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

			// IsLive true picks account_icon_live and false picks account_icon_demo. The row is
			// enabled and clickable as ClickCommand allows.
			bindingSet.BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
                      .BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive, isLive => isLive ? Resource.Drawable.account_icon_live : Resource.Drawable.account_icon_demo)
                      .BindText(ParentAccountDetailsTextView, vm => vm.AccountViewModel.Details)
                      .BindText(Title, vm => vm.CopyTradingAccountText)
					  .BindClickAndEnability(view, vm => vm.ClickCommand);
        }

        /// <summary>
        /// These lookups run inside this holder's item view on every access.
        /// </summary>
        private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.account_login_text_view);
        private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.account_icon_image_view);
        private TextView ParentAccountDetailsTextView => FindViewById<TextView>(Resource.Id.parent_account_details_text_view);
        private TextView Title => FindViewById<TextView>(Resource.Id.title_text_view);
    }
}
