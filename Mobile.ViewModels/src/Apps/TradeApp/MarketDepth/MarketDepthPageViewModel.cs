using System;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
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
    /// largest volume.
    /// </summary>
    public sealed class MarketDepthPageViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IDisposable
    {
        private readonly IMarketDepthModel _bids;
        private readonly IMarketDepthModel _asks;
        private readonly ISubscription _subscription;

        public MarketDepthPageViewModel(ISymbol symbol, IMarketDepthRepository marketDepthRepository, IMarketDepthSubscriptionManagerBase subscriptionManager)
        {
            Symbol = symbol;
            _subscription = subscriptionManager?.Subscribe(symbol);
            _bids = marketDepthRepository.GetMarketDepthForSymbol(symbol, MarketDepthQuoteType.Bid);
            _asks = marketDepthRepository.GetMarketDepthForSymbol(symbol, MarketDepthQuoteType.Ask);
            foreach (var model in new[] { _bids, _asks })
            {
                model.MarketDepthUpdated += Update;
                model.MarketDepthCleared += Update;
            }
            Update();
        }

        public string AnalyticScreenId => "MarketDepth";

        public ISymbol Symbol { get; }

        public MarketDepthCollectionViewModel CollectionViewModel { get; } = new MarketDepthCollectionViewModel();

        private void Update()
        {
            var bids = _bids.MarketDepthItems.OrderByDescending(i => i.Price.Value).ToList();
            var asks = _asks.MarketDepthItems.OrderBy(i => i.Price.Value).ToList();
            var rows = CollectionViewModel.UIThreadCollection;
            rows.Clear();
            for (var i = 0; i < Math.Max(bids.Count, asks.Count); i++)
                rows.Add(new MarketDepthItemViewModel(Side(bids, i, _bids.MaxVolume), Side(asks, i, _asks.MaxVolume)));
            CollectionViewModel.NotifyIsEmpty();
        }

        private static MarketDepthSideViewModel Side(System.Collections.Generic.List<IMarketDepthItemModel> items, int index, decimal? maxVolume) =>
            index < items.Count ? new MarketDepthSideViewModel(items[index].Price, items[index].Volume, maxVolume) : new MarketDepthSideViewModel(null, null, null);

        public void Dispose()
        {
            foreach (var model in new[] { _bids, _asks })
            {
                model.MarketDepthUpdated -= Update;
                model.MarketDepthCleared -= Update;
            }
            _subscription?.Unsubscribe();
        }
    }
}
