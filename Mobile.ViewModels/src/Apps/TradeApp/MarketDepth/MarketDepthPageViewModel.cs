using System;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>The rows of the depth of market and whether there are any.</summary>
    public sealed class MarketDepthCollectionViewModel : NotifyPropertyChangedBase
    {
        public UIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection { get; } = new UIThreadCollection<IMarketDepthItemViewModel>();

        public bool IsEmpty => UIThreadCollection.Count == 0;

        internal void NotifyIsEmpty() => RaisePropertyChanged(nameof(IsEmpty));
    }

    /// <summary>
    /// The depth of market of a symbol: subscribes to it while the screen lives and lays the bid
    /// and ask levels side by side, best price first, each volume also as a share of its side's
    /// largest volume. The depth is the main thread's (the page may be made on the UI thread, by a
    /// command); the rows the view shows change on the UI thread.
    /// </summary>
    [Export(typeof(MarketDepthPageViewModel), InstanceKind.PerDependency)]
    public sealed class MarketDepthPageViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IDisposable
    {
        private readonly IMainThreadDispatcher _mainThread;
        private readonly IUIThreadDispatcher _uiThread;
        private IMarketDepthModel _bids;
        private IMarketDepthModel _asks;
        private ISubscription _subscription;

        public MarketDepthPageViewModel(ISymbol symbol, IMarketDepthRepository marketDepthRepository, IMarketDepthSubscriptionManager subscriptionManager,
                                        IMainThreadDispatcher mainThread, IUIThreadDispatcher uiThread)
        {
            Symbol = symbol;
            _mainThread = mainThread;
            _uiThread = uiThread;
            mainThread.ExecuteAsync(() =>
            {
                _subscription = subscriptionManager.Subscribe(symbol);
                _bids = marketDepthRepository.GetMarketDepthForSymbol(symbol, MarketDepthQuoteType.Bid);
                _asks = marketDepthRepository.GetMarketDepthForSymbol(symbol, MarketDepthQuoteType.Ask);
                foreach (var model in new[] { _bids, _asks })
                {
                    model.MarketDepthUpdated += Update;
                    model.MarketDepthCleared += Update;
                }
                Update();
            });
        }

        public string AnalyticScreenId => "MarketDepth";

        public ISymbol Symbol { get; }

        public MarketDepthCollectionViewModel CollectionViewModel { get; } = new MarketDepthCollectionViewModel();

        private void Update()
        {
            var bids = _bids.MarketDepthItems.OrderByDescending(i => i.Price.Value).ToList();
            var asks = _asks.MarketDepthItems.OrderBy(i => i.Price.Value).ToList();
            var levels = Enumerable.Range(0, Math.Max(bids.Count, asks.Count))
                                   .Select(i => new MarketDepthItemViewModel(Side(bids, i, _bids.MaxVolume), Side(asks, i, _asks.MaxVolume)))
                                   .ToList();
            _uiThread.ExecuteAsync(() =>
            {
                var rows = CollectionViewModel.UIThreadCollection;
                rows.Clear();
                foreach (var level in levels)
                    rows.Add(level);
                CollectionViewModel.NotifyIsEmpty();
            });
        }

        private static MarketDepthSideViewModel Side(System.Collections.Generic.List<IMarketDepthItemModel> items, int index, decimal? maxVolume) =>
            index < items.Count ? new MarketDepthSideViewModel(items[index].Price, items[index].Volume, maxVolume) : new MarketDepthSideViewModel(null, null, null);

        public void Dispose() => _mainThread.ExecuteAsync(() =>
        {
            foreach (var model in new[] { _bids, _asks }.Where(m => m != null))
            {
                model.MarketDepthUpdated -= Update;
                model.MarketDepthCleared -= Update;
            }
            _subscription?.Unsubscribe();
        });
    }
}
