/*
 * Composite control for searching and picking symbols. It shows a titled text field bound to the
 * view model's search text and hint, and a decorated recycler list with a header row and item rows
 * built by separate holders. The header is bound to the whole search view model, and the items
 * come from SelectableSymbolsList, with one SymbolRecyclerViewHolder per item.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Registers this Java class name so that Android layout XML can refer to the control by that
    /// name.
    /// </summary>
    [Android.Runtime.Register("mirinex.SymbolSearchView")]
    public class SymbolSearchView : BindableView<SymbolSearchView, ISymbolSearchViewModel>
    {
        public SymbolSearchView(Context context) : this(context, null)
        {
        }

        public SymbolSearchView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_search_view;

        protected override void Localize()
        {
            base.Localize();
            // The title comes from the strings provider resolved through the root container, not
            // from Android resources, and it is set here during localization rather than through a
            // binding.
            SymbolsTextView.Text = Common.Domain.Application.RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().Symbols;
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SymbolSearchView, ISymbolSearchViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The search text goes through a text-input-layout binding, while the hint is pushed
            // one way straight onto the layout's Hint property.
            bindingSet.BindTextInputLayout(SymbolSearchTextView, vm => vm.SymbolSearchText).BindOneWay(SymbolSearchTextView, (v, value) => v.Hint = value, vm => vm.FindSymbolHint);
            SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolRecyclerViewHolder(itemView, context)).SetHeaderViewHolderCreator((itemView, context) => new AllSymbolsRecyclerViewHolder(itemView, context));
            // Because the header context is the whole view model, the header holder binds directly
            // against ISymbolSearchViewModel members.
            bindingSet.BindHeaderContext(SymbolsListDecoratedRecyclerView, vm => vm).BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.SelectableSymbolsList);
        }

        private TextView SymbolsTextView => FindViewById<TextView>(Resource.Id.symbols_textView);
        private TextInputLayout SymbolSearchTextView => FindViewById<TextInputLayout>(Resource.Id.symbol_search_textView);
        private DecoratedRecyclerView SymbolsListDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbols_listview);
    }
}
