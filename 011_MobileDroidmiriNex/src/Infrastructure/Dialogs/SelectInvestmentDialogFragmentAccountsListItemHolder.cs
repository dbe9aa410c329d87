/*
 * Binds one row of an account list. The account's title, its details and the copy trading text go
 * to text views. The icon depends on whether the account is live, and a tap on the row runs the
 * row view model's ClickCommand.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public class SelectInvestmentDialogFragmentAccountsListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>
	{
		public SelectInvestmentDialogFragmentAccountsListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}
		private TextView AccountLoginTextView => FindViewById<TextView>(Resource.Id.accountLoginTextView);
		private AppCompatImageView AccountIconImageView => FindViewById<AppCompatImageView>(Resource.Id.accountIconImageView);
		private TextView ParentAccountDetailsTextView => FindViewById<TextView>(Resource.Id.parentAccountDetailsTextView);
		private TextView Title => FindViewById<TextView>(Resource.Id.title);


		protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentAccountViewModel>, ISelectInvestmentAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The icon comes from a lambda on IsLive: true gives the okay drawable and false gives
			// the checking wallet icon. The click binding is on the row's root view, so a tap
			// anywhere in the row runs ClickCommand.
			bindingSet
				.BindText(AccountLoginTextView, vm => vm.AccountViewModel.Title)
				.BindDrawableId(AccountIconImageView, vm => vm.AccountViewModel.IsLive,
					isLive => isLive ? Resource.Drawable.okay : Resource.Drawable.checking_wallet_icon)
				.BindText(ParentAccountDetailsTextView, vm => vm.AccountViewModel.Details)
				.BindText(Title, vm => vm.CopyTradingAccountText)
				.BindClickAndEnability(view, vm => vm.ClickCommand);
		}
	}
}
