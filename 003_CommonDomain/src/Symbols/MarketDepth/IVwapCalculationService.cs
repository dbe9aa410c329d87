/*
 * Computes a volume-weighted average price for a volume across depth levels, using the symbol's
 * digits; the result may be absent.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth {
	public interface IVwapCalculationService {
		Quote? CalculateVwap(decimal volume, DigitsInfo digitsInfo, IEnumerable<IMarketDepthItemModel> marketDepthItemModels);
	}
}
