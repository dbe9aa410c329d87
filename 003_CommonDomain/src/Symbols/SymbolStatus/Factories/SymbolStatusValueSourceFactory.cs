/*
 * Works out which trading a symbol allows from its trading mode, enabled and archived flags and
 * weekly trading intervals against the current UTC time, and keeps that result as a value source
 * tied to the symbol. StateOf holds the whole rule set. Each source runs it once when built and
 * again on every Updated or IsReadyChanged of its symbol. It replaces Value and notifies both
 * kinds of listener only when the state differs. Status turns a state into permissions, and a
 * source keeps its handlers on the symbol until it is disposed.
 */
using System;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Traders;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.SymbolStatus.Factories
{
    /// <summary>
    /// A symbol's status (what may be traded now) from its trading mode, whether it is enabled and archived, and whether
    /// its market is open now (its weekly trading intervals, UTC); recomputed when the symbol changes or its quotes
    /// start or stop. One calculation serves the light, heavy and optimized forms the callers ask for.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolStatusValueSourceFactory), typeof(ISymbolStatusHeavyValueSourceFactory), typeof(ISymbolStatusOptimizedValueSourceFactory))]
    public class SymbolStatusValueSourceFactory : ISymbolStatusValueSourceFactory, ISymbolStatusHeavyValueSourceFactory, ISymbolStatusOptimizedValueSourceFactory
    {
        /// <summary>
        /// Each call makes a new source subscribed to the symbol; the caller owns it and must
        /// dispose it.
        /// </summary>
        public IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbolModel) => new SymbolStatusValueSource(symbolModel);

        public IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource() =>
            ConstantValueSource.From<ISymbolStatus>(new EmptySymbolStatus(SymbolState.Absent));

        public IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel) => CreateValueSource(symbolModel);

        public static SymbolState StateOf(ISymbol symbol, DateTime utcNow)
        {
            if (symbol.IsArchived || symbol.TradingMode == TradingMode.FullyDisabled)
                return SymbolState.FullyDisabled;
            if (symbol.TradingMode == TradingMode.DisabledWithPendingOrderExecution)
                return SymbolState.TradingDisabledWithPendingsExecution;
            // Seconds since Monday 00:00 UTC of this week: adding 6 modulo 7 makes Monday 0 and
            // Sunday 6, so Tuesday 01:00 steps back (2 + 6) % 7 = 1 day and gives 90000.
            var weekSecond = (int) (utcNow - utcNow.Date.AddDays(-(((int) utcNow.DayOfWeek + 6) % 7))).TotalSeconds;
            // A symbol that is not enabled counts as closed even when its market is always open;
            // interval bounds are inclusive at both ends.
            var open = symbol.IsEnabled && (symbol.MarketIsAlwaysOpen || symbol.TradingIntervals.Any(i => i.StartSecond <= weekSecond && weekSecond <= i.EndSecond));
            // Close-only is tested before short selling, so a close-only symbol never reports a
            // short-disabled state.
            if (symbol.TradingMode == TradingMode.CloseOnly)
                return open ? SymbolState.CloseOnlyAndMarketOpen : SymbolState.CloseOnlyAndMarketClose;
            if (!symbol.IsShortSellingEnabled)
                return open ? SymbolState.ShortTradingDisabledAndMarketOpen : SymbolState.ShortTradingDisabledAndMarketClose;
            return open ? SymbolState.TradingEnabledAndMarketOpen : SymbolState.TradingEnabledAndMarketClose;
        }

        private sealed class SymbolStatusValueSource : IValueSourcePerDependency<ISymbolStatus>
        {
            private readonly ISymbol _symbol;
            private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>();

            public SymbolStatusValueSource(ISymbol symbol)
            {
                _symbol = symbol;
                Value = new Status(StateOf(symbol, DateTime.UtcNow));
                _symbol.Updated += Recalculate;
                _symbol.IsReadyChanged += Recalculate;
            }

            public ISymbolStatus Value { get; private set; }
            public event Action Invalidated;
            public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

            private void Recalculate()
            {
                var state = StateOf(_symbol, DateTime.UtcNow);
                // An unchanged state keeps Value and raises nothing.
                if (state == Value.SymbolState)
                    return;
                // Value is replaced before the notifications so listeners read the new state.
                Value = new Status(state);
                Invalidated.Raise();
                _invalidatedEvent.ForEachListener(l => l.OnInvalidated());
            }

            public void Dispose()
            {
                _symbol.Updated -= Recalculate;
                _symbol.IsReadyChanged -= Recalculate;
            }
        }

        /// <summary>The permissions of a state.</summary>
        private sealed class Status : ISymbolStatus
        {
            public Status(SymbolState state) => SymbolState = state;

            public SymbolState SymbolState { get; }
            public SymbolStatusIcon SymbolStatusIcon => SymbolState.ToSymbolStatusIcon();
            public bool? IsMarketOpen => SymbolState is SymbolState.TradingEnabledAndMarketOpen or SymbolState.CloseOnlyAndMarketOpen or SymbolState.ShortTradingDisabledAndMarketOpen;
            private bool Trading => SymbolState is SymbolState.TradingEnabledAndMarketOpen or SymbolState.ShortTradingDisabledAndMarketOpen;
            /// <summary>
            /// A close-only symbol may still close and modify market positions, but only while its
            /// market is open.
            /// </summary>
            private bool Closing => Trading || SymbolState == SymbolState.CloseOnlyAndMarketOpen;
            /// <summary>
            /// Pending-order permission ignores market hours: it holds in every state that
            /// IsSymbolDisabled does not flag, except the two close-only ones.
            /// </summary>
            private bool Pending => !SymbolState.IsSymbolDisabled() && SymbolState is not (SymbolState.CloseOnlyAndMarketOpen or SymbolState.CloseOnlyAndMarketClose);
            public bool IsPendingOrderCancelAllowed => SymbolState != SymbolState.FullyDisabled;
            public bool IsPendingOrderModificationAllowed => Pending;
            public bool IsMarketOrderCloseAllowed => Closing;
            public bool IsMarketOrderModificationAllowed(TradeSide tradeSide) => Closing;
            /// <summary>
            /// Reversing opens the opposite side, so with short trading disabled a buy cannot be
            /// reversed while a sell can.
            /// </summary>
            public bool IsMarketOrderReverseAllowed(TradeSide tradeSide) => Trading && Side(tradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy);
            public bool IsMarketOrderCreationAllowed(TradeSide tradeSide) => Trading && Side(tradeSide);
            public bool IsPendingOrderCreationAllowed(TradeSide tradeSide) => Pending && Side(tradeSide);
            /// <summary>
            /// Buys are never blocked by side; sells are blocked only in the two short-disabled
            /// states.
            /// </summary>
            private bool Side(TradeSide side) => side == TradeSide.Buy || SymbolState is not (SymbolState.ShortTradingDisabledAndMarketOpen or SymbolState.ShortTradingDisabledAndMarketClose);
        }
    }
}
