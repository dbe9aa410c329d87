using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    public interface IAssetClassViewModel
    {
        string Name { get; }
    }

    public interface ISymbolCategoryViewModel
    {
        string Name { get; }
    }

    /// <summary>An asset class of the symbol tree; its children are its categories.</summary>
    public sealed class AssetClassViewModel : ExpandableSymbolsGroupViewModelBase, IAssetClassViewModel
    {
        public AssetClassViewModel(IAssetClass assetClass) : base(assetClass?.Name) => AssetClass = assetClass;

        public IAssetClass AssetClass { get; }
    }

    /// <summary>A symbol category of the symbol tree; its children are its symbols.</summary>
    public sealed class SymbolCategoryViewModel : ExpandableSymbolsGroupViewModelBase, ISymbolCategoryViewModel
    {
        public SymbolCategoryViewModel(ISymbolCategory category) : base(category?.Name) => Category = category;

        public ISymbolCategory Category { get; }
    }
}
