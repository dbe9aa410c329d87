/*
 * Full-screen list of affected symbols, with one row per element of the view model's Items
 * collection. Once the layout exists, the recycler view gets a creator that makes an
 * AffectedSymbolViewHolder for each row, and the bindings feed Items to that same view.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolListView : BaseFullScreenFragment<AffectedSymbolListViewModel>
    {
        protected override int LayoutId => Resource.Layout.AffectedSymbolListView;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            // NotNull is called on the looked-up view before the creator is registered.
            RecyclerView.NotNull()
                .SetViewHolderCreator((itemView, context) =>
                {
                    return new AffectedSymbolViewHolder(itemView, context);
                });
        }

        protected override void CreateBindings(View? view, BindingDescriptionSet<BaseFragment<AffectedSymbolListViewModel>, AffectedSymbolListViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Binds the same looked-up recycler view that got the row creator above.
            bindingSet.BindItemsSource(RecyclerView, vm => vm.Items);
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool DoNotMoveRegion => false;

        /// <summary>
        /// Looked up again on every read, not cached.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
    }
}
