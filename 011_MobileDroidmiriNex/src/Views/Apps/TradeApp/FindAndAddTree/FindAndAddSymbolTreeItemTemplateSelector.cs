/*
 * Maps each row of the symbol tree to a view type, then maps that view type to a row layout and a
 * view holder factory. GetItemViewType classifies a row by the view-model interface it implements.
 * GetItemLayoutId and GetViewHolderCreator then turn the same integer into the layout to inflate
 * and the holder to build. The three methods must agree on the constants, so a new kind of row
 * needs a case in all three. Asset-class and category rows use different layouts but share one
 * group holder.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// View type ids shared by all three methods; they only need to be distinct from one
        /// another.
        /// </summary>
        private const int LightSymbol = 1;
        private const int AssetClass = 2;
        private const int Category = 3;

        public int GetItemLayoutId(int viewType)
        {
            // An unknown id throws rather than falling back to a layout, so an unmapped row fails
            // loudly instead of showing the wrong template.
            switch (viewType)
            {
                case LightSymbol:
                    return Resource.Layout.find_and_add_symbol_tree_light_symbol;
                case AssetClass:
                    return Resource.Layout.find_and_add_symbol_tree_asset_class;
                case Category:
                    return Resource.Layout.find_and_add_symbol_tree_category;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol:
                    return LightSymbolViewHolderFactory;

                // Both group kinds bind the same expandable-group members, so one holder class
                // serves both layouts.
                case AssetClass:
                case Category:
                    return GroupViewHolderFactory;

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public int GetItemViewType(object item)
        {
            // Cases are tested in order: an item that implements both ILightSymbolViewModel and a
            // group interface gets LightSymbol, and one that is both category and asset class gets
            // Category.
            switch (item)
            {
                case ILightSymbolViewModel _:
                    return LightSymbol;

                case ISymbolCategoryViewModel _:
                    return Category;

                case IAssetClassViewModel _:
                    return AssetClass;

                // The null check sits after the type cases because a null item matches none of
                // them, and it must come before the default case, which calls item.GetType().
                case null:
                    throw new ArgumentNullException(nameof(item));

                default:
                    throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        private static MvxRecyclerViewHolder LightSymbolViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new LightSymbolViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new SymbolGroupRecyclerViewHolder(itemView, context);
        }
    }
}
