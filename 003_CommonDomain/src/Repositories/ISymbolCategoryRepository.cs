/*
 * Disposable repository that returns an ISymbolCategory by category id, also given the symbol name
 * and id, or a default one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ISymbolCategoryRepository : IDisposable, IReadyStatusProvider
    {
        ISymbolCategory GetCategoryByIdOrDefault(long categoryId, string symbolName, long symbolId);
    }
}
