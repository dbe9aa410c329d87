/*
 * Exposes the enabled popular ILightSymbol items and LoadPopularSymbolsIfNeeded to request their
 * loading, with extended ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILazyPopularLightSymbolRepository : IReadyStatusProviderExtended
    {
        IRepositoryItems<ILightSymbol> EnabledSymbols { get; }
        
        void LoadPopularSymbolsIfNeeded();
    }
}
