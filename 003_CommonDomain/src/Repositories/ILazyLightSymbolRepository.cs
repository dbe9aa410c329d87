/*
 * Exposes all ILightSymbol items and the enabled ones, looks a symbol up by id, and offers
 * LoadItemsIfNeeded to request loading. It carries extended ready status.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILazyLightSymbolRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ILightSymbol> Symbols { get; }

        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }

        ILightSymbol GetSymbolById(long symbolId);

        void LoadItemsIfNeeded();
    }
}
