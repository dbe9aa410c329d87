/*
 * Offers the same two creation paths as the per-lifetime-scope factory: asynchronously by desired
 * symbol name with cancellation, or immediately from a known symbol.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Context {
  public interface ISymbolContextFactoryWithoutLifetimeScope {
    Task<ISymbolContext> CreateForSomeSymbolAsync(string desiredSymbolName, IPublicCancellationToken cancellationToken);
    ISymbolContext CreateForSymbol(ISymbol symbolModel);
  }
}
