/*
 * Tab that lists partner transactions in a DecoratedRecyclerView with a header row above them.
 * CreateBindings gives the list factories for row and header holders, binds Transactions as the
 * rows, and binds the tab's own view model as the header's data. Localize sets a fixed note text.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionTabView : TabFragment<PartnerTransactionCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.PartnerTransactionCollectionTabView;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<PartnerTransactionCollectionViewModel>, PartnerTransactionCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);
            // The recycler view calls this factory for each transaction row it needs, passing the
            // inflated item view and a binding context.
            recyclerView.SetViewHolderCreator(
                (itemView, context) => new PartnerTransactionCollectionRecyclerViewHolder(itemView, context));
            // A separate factory creates the header holder, so the header row binds differently
            // from the transaction rows.
            recyclerView.SetHeaderViewHolderCreator(
                (itemView, context) => new PartnerTransactionCollectionHeaderRecyclerViewHolder(itemView, context));

            // ItemsSource follows the Transactions property, so when the view model sets a new
            // collection, the list's rows change to match.
            bindingSet.BindProperty(recyclerView, v => v.ItemsSource, vm => vm.Transactions);
            // The header gets the whole PartnerTransactionCollectionViewModel as its data context
            // instead of a single transaction, so it can bind to properties of the tab itself.
            bindingSet.BindProperty(recyclerView, v => v.HeaderDataContext, vm => vm);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The note is set once from localized strings and is not bound to the view model.
            view.FindViewById<TextView>(Resource.Id.NoteTextView).Text = ParentTransactionsTabView_Note;
        }
    }
}
