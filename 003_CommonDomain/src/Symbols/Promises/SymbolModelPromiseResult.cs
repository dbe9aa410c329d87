/*
 * Promise result that is either a success holding a symbol or a failure holding none; Failed
 * builds a new instance on every access instead of sharing one.
 */
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Promises
{
  public class SymbolModelPromiseResult : PromiseResult
  {
    public SymbolModelPromiseResult([NotNull] ISymbol symbolModel) : base(true)
    {
      SymbolModel = symbolModel;
    }

    private SymbolModelPromiseResult(bool succeed) : base(succeed)
    {
    }

    [CanBeNull]
    public ISymbol SymbolModel { get; }

    [NotNull]
    public static SymbolModelPromiseResult Failed => new SymbolModelPromiseResult(false);
  }
}
