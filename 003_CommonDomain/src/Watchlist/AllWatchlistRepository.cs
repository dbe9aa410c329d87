/*
 * Keeps one list of watchlists up to date for consumers. Once both sources report ready, the list
 * holds a popular-markets watchlist followed by the cloud watchlists; until then it holds a single
 * cached watchlist. The constructor fills the list at once and then subscribes to the cloud
 * source's order, ready and collection-change events and to the popular source's ready event, each
 * of which rebuilds the whole list. Dispose removes those same four handlers.
 */
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(IAllWatchlistRepository))]
	public class AllWatchlistRepository : IAllWatchlistRepository
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AllWatchlistRepository");

		private readonly CachedWatchlistModel _cachedWatchlist;
		private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
		private readonly ResettableRepositoryItems<IWatchlistModel> _items;
		private readonly IPopularMarketsWatchlistRepository _popularMarketsWatchlistRepository;

		public AllWatchlistRepository(ICloudWatchlistRepository cloudWatchlistRepository, IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository, CachedWatchlistModel cachedWatchlist)
		{
			_cloudWatchlistRepository = cloudWatchlistRepository;
			_popularMarketsWatchlistRepository = popularMarketsWatchlistRepository;
			_cachedWatchlist = cachedWatchlist;

			// Must exist before the first rebuild, which writes into it.
			_items = new ResettableRepositoryItems<IWatchlistModel>();
			RecreateItemsIfNeeded();

			_cloudWatchlistRepository.OrderChanged += RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Ready += RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Watchlists.Changed += RecreateItemsIfNeeded;

			_popularMarketsWatchlistRepository.Ready += RecreateItemsIfNeeded;
		}

		public IResettableRepositoryItems<IWatchlistModel> Items => _items;

		private void RecreateItemsIfNeeded()
		{
			IEnumerable<IWatchlistModel> watchlists = TryRecreateCloudAndSyntheticWatchlists();

			_logger.Info("AllWatchlistRepository.ResetItems");
			_items.ResetItems(watchlists);
		}

		private IEnumerable<IWatchlistModel> TryRecreateCloudAndSyntheticWatchlists()
		{
			// If either source is not ready, the combined list would be incomplete, so the cached
			// model stands in alone.
			if (!_popularMarketsWatchlistRepository.IsReady || !_cloudWatchlistRepository.IsReady)
			{
				return _cachedWatchlist.AsArray();
			}

			// Popular markets always comes first, then the cloud watchlists in the order that
			// source yields them.
			return new IWatchlistModel[] { _popularMarketsWatchlistRepository.WatchlistModel }.Concat(_cloudWatchlistRepository.Watchlists);
		}

		public void Dispose()
		{
			_cloudWatchlistRepository.OrderChanged -= RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Ready -= RecreateItemsIfNeeded;
			_cloudWatchlistRepository.Watchlists.Changed -= RecreateItemsIfNeeded;

			_popularMarketsWatchlistRepository.Ready -= RecreateItemsIfNeeded;
		}
	}
}
