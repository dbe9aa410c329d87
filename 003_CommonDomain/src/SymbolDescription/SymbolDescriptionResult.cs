/*
 * Promise result pairing the success flag from PromiseResult with a symbol description, stored as
 * passed.
 */
using Common.Domain.Promises;

namespace Common.Domain.SymbolDescription
{
	public class SymbolDescriptionResult : PromiseResult
	{
		public SymbolDescriptionResult(bool succeed, ISymbolDescription symbolDescription) : base(succeed)
		{
			SymbolDescription = symbolDescription;
		}

		public ISymbolDescription SymbolDescription { get;}
	}
}
