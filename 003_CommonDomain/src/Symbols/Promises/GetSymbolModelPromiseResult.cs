/*
 * Promise result for a single symbol lookup whose private constructor is reached only through the
 * two factories: success carries the symbol and no error, and failure carries the error and a null
 * symbol.
 */
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Promises
{
  public class GetSymbolModelPromiseResult : PromiseResult
  {
    private GetSymbolModelPromiseResult(bool succeed, [CanBeNull] ISymbol symbolModel, GetSymbolError? error)
      : base(succeed)
    {
      Error = error;
      SymbolModel = symbolModel;
    }

    [CanBeNull]
    public ISymbol SymbolModel { get; }

    public GetSymbolError? Error { get; }

    public static GetSymbolModelPromiseResult CreateSuccess([NotNull] ISymbol symbol)
    {
      return new GetSymbolModelPromiseResult(true, symbol, null);
    }

    public static GetSymbolModelPromiseResult CreateFailed(GetSymbolError? error)
    {
      return new GetSymbolModelPromiseResult(false, null, error);
    }
  }
}
