/*
 * Immutable pair of symbol ids and the context id they were subscribed under; the array reference
 * is kept as passed. Log text is built from the ids with the separator ", ".
 */
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
    public class SymbolSubscriptionKey : ISubscriptionKey
    {
        public SymbolSubscriptionKey(long[] symbolIds, int contextId)
        {
            SymbolIds = symbolIds;
            ContextId = contextId;
        }

        public int ContextId { get; }

        public long[] SymbolIds { get; }

        public string GetStringRepresentationForLogger() => SymbolIds.JoinToString(", ");
    }
}
