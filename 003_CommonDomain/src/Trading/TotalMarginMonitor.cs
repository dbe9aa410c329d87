/*
 * Reports the total margin of the repository's positions, or the margin for one symbol and side,
 * and raises MarginChanged when the strategy provider updates, the positions collection changes,
 * or a single position update arrives. Margin is recomputed on each query through the calculation
 * service with the provider's current strategy; nothing is cached between calls. The constructor
 * subscribes to all three sources and Dispose detaches them, both asserting the main thread.
 * Position updates may come from a non-UI thread, so MarginChanged handlers cannot assume they run
 * on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Trading
{
    [Export(typeof(IMarginMonitor))]
    public class TotalMarginMonitor : IMarginMonitor, IDisposable
    {
        private readonly IMarginCalculationService _marginCalculationService;
        private readonly IMarginCalculationStrategyProvider _marginCalculationStrategyProvider;
        private readonly IPositionRepository _positionRepository;

        /// <summary>
        /// Kept in a field so Dispose can pass this same listener instance to RemoveListener.
        /// </summary>
        private readonly SimpleEventListener<PositionUpdatedArgs> _positionUpdatedEventListener;

        /// <summary>Main thread.</summary>
        public TotalMarginMonitor(
            IMarginCalculationService marginCalculationService,
            IPositionRepository positionRepository,
            IMarginCalculationStrategyProvider marginCalculationStrategyProvider)
        {
            ThreadAssert.IsMain();

            _marginCalculationService = marginCalculationService;
            _positionRepository = positionRepository;
            _marginCalculationStrategyProvider = marginCalculationStrategyProvider;

            // Provider updates and collection changes both go straight to RaiseMarginChanged;
            // single position updates go through the listener below.
            _marginCalculationStrategyProvider.Updated += RaiseMarginChanged;

            _positionRepository.Positions.Changed += RaiseMarginChanged;

            _positionUpdatedEventListener = new SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
            _positionRepository.PositionUpdatedEvent.AddListener(_positionUpdatedEventListener, true);
        }

        /// <summary>This event can be risen from the non-UI thread.</summary>
        public event Action MarginChanged;

        /// <summary>Thread - main.</summary>
        public Decimal GetTotalMargin()
        {
            ThreadAssert.IsMain();
            var positions = _positionRepository.Positions;
            return CalculateMargin(positions);
        }

        /// <summary>Gets a margin for the symbol and trade side. Thread - main thread.</summary>
        public Decimal GetMargin(String symbolName, TradeSide tradeSide)
        {
            ThreadAssert.IsMain();
            // Filters to one symbol and side before aggregation, so the strategy's long/short
            // merge never applies here: all matches land in one dictionary and their used margin
            // is simply summed and rounded.
            var margins = _positionRepository.Positions
                .Where(info => info.SymbolName == symbolName)
                .Where(info => info.TradeSide == tradeSide);
            return CalculateMargin(margins);
        }

        /// <summary>Thread - main thread.</summary>
        private Decimal CalculateMargin(IEnumerable<IMarginInfo> margins)
        {
            // Reads the provider's Strategy on every call, so a strategy change takes effect on
            // the next query.
            return _marginCalculationService.CalculateMargin(margins, _marginCalculationStrategyProvider.Strategy);
        }

        /// <summary>Thread - non UI.</summary>
        private void OnPositionUpdated(PositionUpdatedArgs args)
        {
            RaiseMarginChanged();
        }

        /// <summary>Thread - non UI.</summary>
        private void RaiseMarginChanged()
        {
            // Handlers run on whichever thread triggered the change, which may be a non-UI thread.
            MarginChanged.Raise();
        }

        /// <summary>Main.</summary>
        public void Dispose()
        {
            // Detaches the three sources attached in the constructor; until this runs, the
            // provider and repository keep references to this monitor through its handlers.
            ThreadAssert.IsMain();

            _marginCalculationStrategyProvider.Updated -= RaiseMarginChanged;
            _positionRepository.Positions.Changed -= RaiseMarginChanged;
            _positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdatedEventListener);
        }
    }
}
