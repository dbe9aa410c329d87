/*
 * Tracks the trade side from the protection service and exposes it as a value with a change event.
 * It re-reads the trade side whenever the protection service reports an update.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;

namespace Common.Domain.Context
{
    public class TradeSideContext : ITradeSideContext
    {
        private readonly IProtection _protection;
        private TradeSide _tradeSide;

        public TradeSideContext(IProtection protection)
        {
            RuntimeId = RuntimeIdProvider.GenerateId();
            _protection = protection;
            _protection.Updated += Invalidate;
            // Reads the initial value right away, so Value is valid before the first update
            // arrives.
            Invalidate();
        }

        public TradeSide Value
        {
            get => _tradeSide;
            // Assigning an equal value raises nothing. A value set here directly is overwritten on
            // the next protection update.
            set
            {
                if (_tradeSide == value)
                {
                    return;
                }
                _tradeSide = value;
                ValueChanged.Raise();
            }
        }
        
        public long RuntimeId { get; }

        public event Action ValueChanged;

        private void Invalidate()
        {
            Value = _protection.TradeSide;
        }

        /// <summary>
        /// Unsubscribes from protection updates so the protection service no longer refers to this
        /// context.
        /// </summary>
        public void Dispose()
        {
            _protection.Updated -= Invalidate;
        }
    }
}
