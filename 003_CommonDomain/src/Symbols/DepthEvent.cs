/*
 * Carries one market depth change: new quotes to add and the ids of entries to delete, both kept
 * as the arrays passed in.
 */
using Common.Domain.Symbols.MarketDepth;

namespace Common.Domain.Symbols
{
    public class DepthEvent
    {
        public DepthEvent(DepthQuote[] newEntries, ulong[] deletedEntriesIds)
        {
            this.NewEntries = newEntries;
            this.DeletedEntriesIds = deletedEntriesIds;
        }

        public DepthQuote[] NewEntries { get; }

        public ulong[] DeletedEntriesIds { get; }
    }
}
