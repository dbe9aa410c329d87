using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Localization;
using Common.Domain.Repositories;
using Core.Container.Attributes;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The popular-markets watchlist: the enabled symbols that the trading server marks as popular, in the server's
    /// order. Ready once they are loaded (asked for as soon as this repository is created).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPopularMarketsWatchlistRepository))]
    public class PopularMarketsWatchlistRepository : ReadyStatusProviderBase, IPopularMarketsWatchlistRepository
    {
        private readonly ILazyPopularLightSymbolRepository _popularSymbols;
        private readonly PopularMarketsWatchlistModel _model;

        public PopularMarketsWatchlistRepository(ILazyPopularLightSymbolRepository popularSymbols, ICurrentCultureService currentCultureService)
        {
            _popularSymbols = popularSymbols;
            _model = new PopularMarketsWatchlistModel(currentCultureService);
            _popularSymbols.IsReadyChanged += Update;
            _popularSymbols.EnabledSymbols.Changed += Update;
            _popularSymbols.LoadPopularSymbolsIfNeeded();
            Update();
        }

        public IWatchlistModel WatchlistModel => _model;

        private void Update()
        {
            if (_popularSymbols.IsReady)
                _model.Update(_popularSymbols.EnabledSymbols.Select(s => s.Name).ToArray());
            IsReady = _popularSymbols.IsReady;
        }
    }
}
