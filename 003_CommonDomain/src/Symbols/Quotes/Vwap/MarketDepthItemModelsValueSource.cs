/*
 * Main-thread value source that exposes the current market depth items of one symbol while holding
 * a market depth subscription for it. The constructor hooks the manager's ready changes and the
 * model's update and clear events, then subscribes if the manager is ready. Updates and clears
 * invalidate the value, which is read straight from the items source. Dispose unhooks all three
 * events and releases the current subscription.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Quotes.Vwap
{
    /// <summary>
    ///     Watch managing context. <see cref="IMarketDepthItemModel"/> are only available after subscription.
    /// </summary>
    public class MarketDepthItemModelsValueSource : ValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>>
    {
        private readonly IMarketDepthItemsSource _marketDepthModel;
        private readonly IMarketDepthSubscriptionManagerBase _marketDepthSubscriptionManager;
        private readonly ISymbol _symbolModel;
        /// <summary>
        /// Null until the manager is first seen ready; replaced on each later ready change that
        /// finds it ready.
        /// </summary>
        private ISubscription _subscription;

        public MarketDepthItemModelsValueSource(IMarketDepthSubscriptionManagerBase marketDepthSubscriptionManager,
            IMarketDepthItemsSource marketDepthModel, ISymbol symbolModel) : base(ThreadKind.Main)
        {
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
            _symbolModel = symbolModel;
            _marketDepthModel = marketDepthModel;
            _marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
            _marketDepthModel.MarketDepthUpdated += OnMarketDepthChanged;
            _marketDepthModel.MarketDepthCleared += OnMarketDepthCleared;
            // Called after the handlers are attached, so depth updates raised from then on
            // invalidate the value.
            SubscribeToMarketDepthIfReady();
        }

        private void OnMarketDepthCleared() => Invalidate();

        private void OnMarketDepthChanged() => Invalidate();

        private void SubscribeToMarketDepthIfReady()
        {
            // Each ready change that finds the manager ready releases the earlier subscription and
            // subscribes again. The latest subscription is released in Dispose.
            if (_marketDepthSubscriptionManager.IsReady)
            {
                _subscription?.Unsubscribe();
                _subscription = _marketDepthSubscriptionManager.Subscribe(_symbolModel);
            }
        }

        /// <summary>
        /// A change to not ready keeps the current subscription until the next change that finds
        /// the manager ready.
        /// </summary>
        private void OnMarketDepthSubscriptionManagerIsReadyChanged() => SubscribeToMarketDepthIfReady();

        protected override IEnumerable<IMarketDepthItemModel> CalculateValue() => _marketDepthModel.MarketDepthItems;

        public override void Dispose()
        {
            _marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;
            _marketDepthModel.MarketDepthUpdated -= OnMarketDepthChanged;
            _marketDepthModel.MarketDepthCleared -= OnMarketDepthCleared;
            _subscription?.Unsubscribe();
            base.Dispose();
        }
    }
}
