/*
 * Promise result listing the symbols related to an exchanger, with factory methods for success and
 * failure.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers.Defer
{
	public class GetRelatedSymbolsPromiseResult : PromiseResult
	{
		public GetRelatedSymbolsPromiseResult(bool succeed, IEnumerable<ISymbol> symbols) : base(succeed)
		{
			Symbols = symbols;
		}

		public IEnumerable<ISymbol> Symbols { get; }

		public static GetRelatedSymbolsPromiseResult CreateSuccess(IEnumerable<ISymbol> symbols)
		{
			return new GetRelatedSymbolsPromiseResult(true, symbols);
		}

		public static GetRelatedSymbolsPromiseResult CreateFailure()
		{
			// Failure carries an empty sequence rather than null, so callers can enumerate Symbols
			// without checking Succeed.
			return new GetRelatedSymbolsPromiseResult(false, Enumerable.Empty<ISymbol>());
		}
	}
}
