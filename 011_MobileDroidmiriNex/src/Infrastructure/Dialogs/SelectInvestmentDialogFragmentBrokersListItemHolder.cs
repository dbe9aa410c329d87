/*
 * Row holder for a broker in the investment selection dialog. It binds the broker's title once and
 * fills a nested recycler list with the broker's accounts, each shown by an accounts-list holder.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class SelectInvestmentDialogFragmentBrokersListItemHolder : BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>
    {
        /// <summary>
        /// Both view properties call FindViewById on every access instead of caching the view.
        /// </summary>
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private DecoratedRecyclerView AccountsList => FindViewById<DecoratedRecyclerView>(Resource.Id.accountsList);

        public SelectInvestmentDialogFragmentBrokersListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectInvestmentBrokerViewModel>, ISelectInvestmentBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The row creator is set before the items source is bound, so the nested list can
            // build rows as soon as accounts arrive.
            AccountsList.SetViewHolderCreator(
                (itemView, context) => new SelectInvestmentDialogFragmentAccountsListItemHolder(itemView, context)
            );

            bindingSet.BindItemsSource(AccountsList, (Expression<Func<ISelectInvestmentBrokerViewModel, IEnumerable>>)(vm => vm.Accounts));
            // OneTime reads Title when the binding is applied; later changes to it do not update
            // the text.
            bindingSet.BindText(Title, vm => vm.Title, BindingMode.OneTime);
        }
       
    }
}
