using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
	/// <summary>
	/// The symbols through which one asset converts to another; empty on failure.
	/// </summary>
	public class GetSymbolsForConversionResult : PromiseResult
	{
		public GetSymbolsForConversionResult(bool succeed, ISymbol[] symbols) : base(succeed)
		{
			Symbols = symbols;
		}

		public ISymbol[] Symbols { get; }
	}
}
