/*
 * Keeps ISymbol models registered through Add. It looks them up by symbol id, by name, or by
 * either of two alias kinds, each through a TryGet method. Ready status comes from
 * IReadyStatusProvider.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ILoadedSymbolStorage : IReadyStatusProvider
    {
        ISymbol TryGetLoadedSymbolById(long symbolId);

        ISymbol TryGetLoadedSymbolByName(string symbolName);

        ISymbol TryGetLoadedSymbolByTradingCentralAlias(string symbolAlias);
        
        ISymbol TryGetLoadedSymbolByAutochartistAlias(string symbolAlias);
        
        void Add(ISymbol symbolModel);
    }
}
