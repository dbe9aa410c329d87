/*
 * Shows a list of trading accounts, grouped under sharing-status header rows, in a recycler view.
 * The fragment installs a template selector on the list, then binds the list's items one-way to
 * the view model's Accounts. For each item, the selector first maps it to a view type number. That
 * number is then looked up for a layout and a view holder creator, so all three switches must use
 * the same two values.
 */
using System;
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class TradingAccountsTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// Both numbers only need to be distinct. They pass between GetItemViewType and the two
        /// lookup methods.
        /// </summary>
        private const int SharedStatusGroup = 1;
        private const int Account = 2;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case SharedStatusGroup:
                    return Resource.Layout.layout_account_status_head_row;

                case Account:
                    return Resource.Layout.layout_account_row;

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}",
                        viewType));
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case SharedStatusGroup:
                    return CreateSharingStatusGroupViewHolder;

                case Account:
                    return CreateTradingAccountViewHolder;

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}",
                        viewType));
            }
        }

        public int GetItemViewType(object item)
        {
            // The group test runs first, so an item that implements both interfaces is shown as a
            // header row.
            if (item is IAccountSharingStatusGroupViewModel)
                return SharedStatusGroup;

            if (item is ITradingAccountViewModel)
                return Account;

            // A null item fails both type tests above and ends up here, so it is reported as a
            // null argument rather than an unsupported item.
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            throw new ArgumentOutOfRangeException(nameof(item), string.Format("Unsupported item: {0} of type {1}", item,
                item.GetType().Name));
        }

        private static MvxRecyclerViewHolder CreateSharingStatusGroupViewHolder(View itemView,
            IMvxAndroidBindingContext context)
        {
            return new SharingStatusGroupViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateTradingAccountViewHolder(View itemView,
            IMvxAndroidBindingContext context)
        {
            return new TradingAccountViewHolder(itemView, context);
        }
    }

    public class TradingAccountsView : BaseFullScreenFragment<TradingAccountsViewModel>
    {
        /// <summary>
        /// Found through FindViewById on every access, not cached.
        /// </summary>
        private DecoratedRecyclerView Accounts => FindViewById<DecoratedRecyclerView>(Resource.Id.accounts_list);

        public bool DoNotMoveRegion { get; }

        protected override int LayoutId => Resource.Layout.fragment_trading_accounts;

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The selector is installed before the ItemsSource binding, so the list already has
            // one when items arrive.
            Accounts.SetItemTemplateSelector(new TradingAccountsTemplateSelector());
            // One-way binding: changes to vm.Accounts update the list, and nothing flows back to
            // the view model.
            bindingSet.BindProperty(Accounts, v => v.ItemsSource, (TradingAccountsViewModel vm) => vm.Accounts,
                BindingMode.OneWay);
        }
    }
}
