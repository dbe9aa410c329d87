/*
 * Returns the cached market depth model for the bid or ask side of a symbol.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.MarketDepth.Cached {
	public interface IMarketDepthCachedRepository {
		IMarketDepthCachedModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
	}
}
