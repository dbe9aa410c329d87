using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// The asset classes and symbol categories of the trading server, loaded each time the server connection gets ready
    /// (asset classes first: each category names its class). Ready once both arrived. The asset classes are the
    /// IAssetClassRepository's (the settings' assets tab lists them).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolCategoryRepository), typeof(IAssetClassRepository), typeof(SymbolCategoryRepository))]
    public class SymbolCategoryRepository : ReadyStatusProviderBase, ISymbolCategoryRepository, IAssetClassRepository
    {
        private readonly IServerCommunicator _communicator;
        private readonly RepositoryItemsDictionary<long, IAssetClass> _assetClasses = new RepositoryItemsDictionary<long, IAssetClass>(c => c.Id);
        private readonly Dictionary<long, ISymbolCategory> _categories = new Dictionary<long, ISymbolCategory>();
        private static readonly IAssetClass DefaultAssetClass = new AssetClass(0, "Other", 0, false);

        public SymbolCategoryRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += Load;
            Load();
        }

        public IReadOnlyCollection<ISymbolCategory> Categories => _categories.Values;

        public IRepositoryItemsDictionary<long, IAssetClass> AssetClasses => _assetClasses;

        private void Load()
        {
            IsReady = false;
            if (!_communicator.IsReady)
                return;
            _communicator.SendRequest<ProtoAssetClassListRes>(new ProtoAssetClassListReq(), classes =>
            {
                _assetClasses.Clear();
                _assetClasses.AddRange(classes.AssetClass.Select(c => new AssetClass(c.Id, c.Name, (decimal) c.SortingNumber, c.DefaultLots)));
                _communicator.SendRequest<ProtoSymbolCategoryListRes>(new ProtoSymbolCategoryListReq(), categories =>
                {
                    _categories.Clear();
                    foreach (var category in categories.Categories)
                        _categories[category.Id] = new SymbolCategory(category.Id, _assetClasses.GetItemOrDefault(category.AssetClassId, DefaultAssetClass),
                            category.Name, (int) category.SortingNumber, category.Expanded, category.IsDefault, category.IsDomEnabled);
                    IsReady = _communicator.IsReady;
                });
            });
        }

        /// <summary>The category, or a default one of the default asset class when the server has none of that id.</summary>
        public ISymbolCategory GetCategoryByIdOrDefault(long categoryId, string symbolName, long symbolId) =>
            _categories.TryGetValue(categoryId, out var category) ? category
                : _categories.Values.FirstOrDefault(c => c.IsDefault) ?? new SymbolCategory(categoryId, DefaultAssetClass, DefaultAssetClass.Name, 0, true, true, false);

        public void Dispose() => _communicator.IsReadyChanged -= Load;
    }
}
