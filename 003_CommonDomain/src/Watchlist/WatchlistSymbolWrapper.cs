/*
 * Keeps one watchlist row current across symbol repository readiness. It starts with a cached row
 * built from the stored memento, so something is shown at once. Whenever the repository reports
 * readiness it looks the symbol up by name under a new cancellation token and, on success,
 * replaces the cached row with a server row and raises SymbolItemChanged. Any earlier lookup is
 * cancelled first, so only the newest lookup can still publish a result.
 */
using System;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolWrapper : IWatchlistSymbolWrapper
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly string _symbolName;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;
        private IPrivateCancellationToken _cancellationToken;
        private bool _isDisposed;
        private IWatchlistSymbolItem _watchlistSymbolItem;

        public WatchlistSymbolWrapper(WatchlistSymbolMemento memento,
                                      IWatchlistSymbolItemFactory watchlistSymbolItemFactory,
                                      ISymbolRepository symbolRepository,
                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _watchlistSymbolItemFactory = watchlistSymbolItemFactory;
            _symbolRepository = symbolRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _symbolName = memento.SymbolName;

            // Subscribing before the immediate call below means a readiness change after
            // construction is not missed.
            _symbolRepository.IsReadyChanged += OnSymbolRepositoryReadyChanged;

            var watchlistSymbolItem = _watchlistSymbolItemFactory.CreateCachedSymbol(memento);
            _watchlistSymbolItem = watchlistSymbolItem;

            // Called directly so that a repository that is already ready starts the lookup now;
            // otherwise nothing happens until IsReadyChanged fires.
            OnSymbolRepositoryReadyChanged();
        }

        public IWatchlistSymbolItem WatchlistSymbolItem
        {
            get => _watchlistSymbolItem;

            // Every replacement raises SymbolItemChanged, so listeners re-read
            // WatchlistSymbolItem.
            private set
            {
                _watchlistSymbolItem = value;
                SymbolItemChanged.Raise();
            }
        }

        public event Action SymbolItemChanged;

        private void OnSymbolRepositoryReadyChanged()
        {
            // After Dispose a readiness change must not start a new lookup or replace the disposed
            // row.
            if (_isDisposed || _symbolRepository.IsNotReady())
            {
                return;
            }

            // Cancels the token of any lookup still pending from an earlier readiness change.
            CancelAndDisposeToken();

            _cancellationToken = _privateCancellationTokenFactory.Create();

            _symbolRepository.GetSymbolModelByName(_symbolName, _cancellationToken.PublicToken)
                             .OnSuccess(x =>
                             {
                                 SetServerModel(x.SymbolModel);
                             });
        }

        private void SetServerModel(ISymbol symbolModel)
        {
            // Throws on a null model rather than building a server row around it.
            symbolModel.NotNull(nameof(symbolModel));

            // The outgoing row is disposed before its replacement is built; only its SortOrder is
            // read after this point.
            DisposeModel();

            var watchlistSymbolItem = _watchlistSymbolItemFactory.CreateServerSymbol(symbolModel);

            // Carrying the sort order over keeps the row in the same place when the cached row is
            // swapped for the server row.
            var sortOrder = WatchlistSymbolItem.SortOrder;
            watchlistSymbolItem.SortOrder = sortOrder;

            WatchlistSymbolItem = watchlistSymbolItem;
        }

        private void CancelAndDisposeToken()
        {
            _cancellationToken?.Cancel();
            _cancellationToken = null;
        }

        private void DisposeModel()
        {
            _watchlistSymbolItem.Dispose();
        }

        public void Dispose()
        {
            // The flag stops a later readiness callback from starting work; the unsubscribe and
            // token cancel below stop pending lookups from publishing.
            _isDisposed = true;
            _symbolRepository.IsReadyChanged -= OnSymbolRepositoryReadyChanged;
            CancelAndDisposeToken();
            DisposeModel();
        }
    }
}
