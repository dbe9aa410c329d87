/*
 * Full-screen search screen that shows symbols either as an expandable tree of groups or as a flat
 * list. CreateBindings wires the filter field, both lists, the apply button and a progress bar to
 * the view model. OnLayoutCreated then moves focus into the search field. The view properties call
 * FindViewById on each access, so they are usable only once the fragment's View exists.
 */
using Google.Android.Material.TextField;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Core.Binding.BindingContext;
using static Mobile.Droid.miriNex.Extensions.BindingSetExtensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_find_and_add_symbol_tree;

        TextInputLayout TextInputLayout => View.FindViewById<TextInputLayout>(Resource.Id.edit_text_find_symbol_layout);

        TextInputEditText TextInputEditText => View.FindViewById<TextInputEditText>(Resource.Id.edit_text_find_symbol);

        DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.recyclerview_find_symbol_tree);

        DecoratedRecyclerView SymbolsListDecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerview_found_symbols);

        Google.Android.Material.FloatingActionButton.FloatingActionButton ApplyFloatingButton => View.FindViewById<Google.Android.Material.FloatingActionButton.FloatingActionButton>(Resource.Id.button_apply_find_symbol_tree);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector is set before the items source is bound, so it is in place when the
            // first grouped rows arrive.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FindAndAddSymbolTreeItemTemplateSelector());
            bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.GroupedSymbols);
            // The tree uses plain visibility and the flat list uses inverted visibility on the
            // same flag, so exactly one of the two lists shows at a time.
            bindingSet.BindVisibility(SymbolsTreeDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            // The flat list has no selector, so every entry in Symbols is drawn as a light-symbol
            // row.
            SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new LightSymbolViewHolder(itemView, context));
            bindingSet.BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.Symbols);
            bindingSet.BindInvertedVisibility(SymbolsListDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            bindingSet.BindTextInputLayout(TextInputLayout, vm => vm.FilterText);
            bindingSet.BindOneWay(TextInputLayout, (v, value) => v.Hint = value, vm => vm.FindSymbolHint);

            // While IsLoading is true the apply button is hidden and the progress bar is shown, so
            // the two swap places during a load.
            bindingSet.BindClickAndEnability(ApplyFloatingButton, model => model.ApplyCommand);
            bindingSet.BindInvertedVisibility(ApplyFloatingButton, model => model.IsLoading);

            bindingSet.BindVisibility(view.FindViewById(Resource.Id.progress_bar), vm => vm.IsLoading);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // This runs after the layout exists, because TextInputEditText resolves through View.
            TextInputEditText.SetFocusAndShowKeyboard();
        }
    }
}
