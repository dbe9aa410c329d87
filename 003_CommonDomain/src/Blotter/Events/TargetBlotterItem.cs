/*
 * Pairs a trading-central target with its symbol model in a read-only blotter entry of the fixed
 * Target type.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Blotter.Events
{
    public class TargetBlotterItem : BlotterItemBase, ITargetBlotterItem
    {
        /// <summary>
        /// A static field with the same name as the enum type; the base call below reads this
        /// field, which static initialisation sets before any instance exists.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.Target;

        public TargetBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, String analyticItemType, ITradingCentralTarget tradingCentralTarget, ISymbol symbolModel) 
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            TradingCentralTarget = tradingCentralTarget;
            SymbolModel = symbolModel;
        }

        /// <summary>
        /// Both the target and the symbol model are kept as passed; neither is checked for null.
        /// </summary>
        public ITradingCentralTarget TradingCentralTarget { get; }
        public ISymbol SymbolModel { get; }
    }
}
