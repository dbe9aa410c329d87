/*
 * Caches a margin calculation strategy built from the account's total margin calculation type. It
 * subscribes to the account's update event and drops the cache on each update. Dispose removes the
 * subscription.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Account;
using Common.Domain.Listeners;
using Common.Domain.Trade.Calculations;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
    [Export(default(InstanceKind), typeof(IMarginCalculationStrategyProvider))]
    public class MarginCalculationStrategyProvider : IMarginCalculationStrategyProvider, IDisposable, IUpdatedEventListener
    {
        private readonly IMarginPerSymbolCalculationStrategyFactory _marginPerSymbolCalculationStrategyFactory;
        private readonly ITradingAccountInfo _trader;
        private IMarginPerSymbolCalculationStrategy _strategy;

        public MarginCalculationStrategyProvider(ITradingAccountInfo trader, IMarginPerSymbolCalculationStrategyFactory marginPerSymbolCalculationStrategyFactory)
        {
            _trader = trader;
            _marginPerSymbolCalculationStrategyFactory = marginPerSymbolCalculationStrategyFactory;
            _trader.UpdatedEvent.AddListener(this, true);
        }

        /// <summary>
        /// The first read after construction or after an update asks the factory for a strategy
        /// matching the current margin type. Later reads return that cached instance.
        /// </summary>
        public IMarginPerSymbolCalculationStrategy Strategy =>
            _strategy ?? (_strategy = _marginPerSymbolCalculationStrategyFactory.Create(_trader.TotalMarginCalculationType));

        public void OnUpdated()
        {
            // The cache is cleared before Updated is raised, so handlers that read Strategy get
            // one built from the updated account.
            _strategy = null;
            Updated.Raise();
        }

        public event Action Updated;

        public void Dispose()
        {
            _trader.UpdatedEvent.RemoveListener(this);
        }
    }
}
