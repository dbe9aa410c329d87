/*
 * Single-symbol promise result; the first constructor leaves Error null whatever the succeed flag
 * is, while the error constructor always fails and leaves Symbol null.
 */
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Promises
{
  public class GetSymbolPromiseResult : PromiseResult
  {
    public GetSymbolPromiseResult(bool succeed, [CanBeNull] ISymbol symbol)
      : base(succeed)
    {
      Symbol = symbol;
    }

    public GetSymbolPromiseResult(GetSymbolError error)
      : base(false)
    {
      Error = error;
    }

    [CanBeNull]
    public ISymbol Symbol { get; }

    public GetSymbolError? Error { get; }
  }
}
