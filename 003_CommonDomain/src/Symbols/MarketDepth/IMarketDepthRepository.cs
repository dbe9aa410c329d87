/*
 * Returns the market depth model for the bid or ask side of a symbol, behind a ready status.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IMarketDepthRepository : IReadyStatusProvider {
		IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
	}
}
