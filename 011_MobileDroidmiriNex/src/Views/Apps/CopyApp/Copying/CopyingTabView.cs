/*
 * Shows the copying tab as a single expandable recycler list of brokers, parent accounts and
 * followers, with a small progress bar used while loading. FollowersTemplateSelector picks each
 * row's layout and view holder, and a separate creator builds the header holder. The bindings then
 * supply the expandable brokers collection as items and the whole tab view model as the header's
 * data context.
 */
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Copying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public sealed class CopyingTabView : TabFragment<ICopyingTabViewModel>
    {
        /// <summary>
        /// The tab reuses the followers list layout, so both ids looked up below must exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.FragmentFollowersList;

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<ICopyingTabViewModel>, ICopyingTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector and header creator are set before any binding is declared, so every row
            // type and the header already have a holder factory.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FollowersTemplateSelector());
            SymbolsTreeDecoratedRecyclerView.SetHeaderViewHolderCreator(
                (itemView, context)  => new FollowerHeaderRecyclerViewHolder(itemView, context));
            
            bindingSet
                .BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.BrokersExpandableCollection)
                .BindProperty(SymbolsTreeDecoratedRecyclerView, v => v.HeaderDataContext, vm => vm);

            // The list and the progress bar are bound to the same flag in opposite directions:
            // while IsLoading is true, the list is hidden and the spinner is shown.
            bindingSet
                .BindInvertedVisibility(SymbolsTreeDecoratedRecyclerView,
                    vm => vm.IsLoading)
                .BindVisibility(SmallProgressBar, vm => vm.IsLoading)
                
                ;
        }

        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView =>
            FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.symbolsTreeDecoratedRecyclerView);
        
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);
    }
}
