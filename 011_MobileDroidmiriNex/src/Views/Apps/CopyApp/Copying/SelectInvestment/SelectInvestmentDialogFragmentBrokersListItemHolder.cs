/*
 * Recycler view holder for a broker row in the investment selection dialog, showing the broker
 * title and a nested list of that broker's accounts.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.SelectInvestment
{
    public class SelectInvestmentDialogFragmentBrokersListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>
    {
        public SelectInvestmentDialogFragmentBrokersListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>, ISelectInvestmentBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is set before the Accounts binding, so nested rows are built as
            // SelectInvestmentDialogFragmentAccountsListItemHolder instances.
            AccountsList.SetViewHolderCreator((itemView, context) => new SelectInvestmentDialogFragmentAccountsListItemHolder(itemView, context));

			bindingSet.BindItemsSource(AccountsList, vm => vm.Accounts);
			bindingSet.BindText(Title, vm => vm.Title);
        }

        /// <summary>
        /// Both views are looked up inside this holder's item view on each access.
        /// </summary>
        private TextView Title => FindViewById<TextView>(Resource.Id.broker_name_text_view);
        private DecoratedRecyclerView AccountsList => FindViewById<DecoratedRecyclerView>(Resource.Id.accounts_recycler_view);
    }
}
