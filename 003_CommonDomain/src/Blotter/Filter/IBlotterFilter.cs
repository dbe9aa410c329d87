using System.Collections.Generic;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Filter
{
    /// <summary>
    /// What the blotter shows: the accounts whose events are on or off, the item types left out and
    /// the symbol aliases of the signal feeds.
    /// </summary>
    public interface IBlotterFilter
    {
        IReadOnlyCollection<ICIdTraderAccount> EnabledCIdTraderAccounts { get; }

        IReadOnlyCollection<ICIdTraderAccount> DisabledCIdTraderAccounts { get; }

        IReadOnlyCollection<ICIdTraderAccount> EnabledAccounts { get; }

        IReadOnlyCollection<ICIdTraderAccount> DisabledAccounts { get; }

        IReadOnlyCollection<BlotterItemType> ExcludedTypes { get; }

        IReadOnlyCollection<string> AutochartistAliases { get; }

        IReadOnlyCollection<string> TradingCentralAliases { get; }
    }
}
