/*
 * Promise result for a request of several symbols that tells full success, partial success and
 * failure apart by the succeed and isPartial flags; the static factories fix those combinations.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Promises
{
  public class GetSeveralSymbolModelsPromiseResult : PromiseResult
  {
    /// <summary>
    /// Shared empty array, so failed results built by CreateFailed expose an empty collection
    /// rather than null.
    /// </summary>
    private static readonly ISymbol[] _emptySymbolModels = new ISymbol[0];

    public GetSeveralSymbolModelsPromiseResult(
      bool succeed,
      bool isPartial,
      [CanBeNull] IReadOnlyCollection<ISymbol> symbolModels,
      GetSymbolError? error)
      : base(succeed)
    {
      SymbolModels = symbolModels;
      Error = error;
      IsPartial = isPartial;
    }

    [CanBeNull]
    public IReadOnlyCollection<ISymbol> SymbolModels { get; }

    public bool IsPartial { get; }

    public GetSymbolError? Error { get; }

    public static GetSeveralSymbolModelsPromiseResult CreateSuccess(
      [NotNull] IReadOnlyCollection<ISymbol> symbols)
    {
      return new GetSeveralSymbolModelsPromiseResult(true, false, symbols, null);
    }

    public static GetSeveralSymbolModelsPromiseResult CreatePartial(
      [NotNull] IReadOnlyCollection<ISymbol> symbols, GetSymbolError? error)
    {
      // A partial result reports failure (succeed is false) yet still carries the symbols that
      // were obtained, together with the error.
      return new GetSeveralSymbolModelsPromiseResult(false, true, symbols, error);
    }

    public static GetSeveralSymbolModelsPromiseResult CreateFailed(GetSymbolError? error)
    {
      return new GetSeveralSymbolModelsPromiseResult(false, false, _emptySymbolModels, error);
    }

    public override string ToString()
    {
      // Lists only IsPartial and Error, not the symbols themselves.
      return $"{nameof(GetSeveralSymbolModelsPromiseResult)}: {nameof(IsPartial)} = {IsPartial}, {nameof(Error)} = {Error}";
    }
  }
}
