/*
 * Creates symbol contexts in two ways: asynchronously from a desired symbol name with
 * cancellation, or immediately from an ISymbol already in hand.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Context {
  public interface ISymbolContextFactoryPerLifetimeScope {
    Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken cancellationToken);
    ISymbolContext CreateForSymbol(ISymbol symbol);
  }
}
