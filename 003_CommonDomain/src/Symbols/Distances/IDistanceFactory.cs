/*
 * Builds a Distance from a distance type, a raw amount and an optional quote price.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.Distances {
	public interface IDistanceFactory {
		Distance CreateDistance(SymbolDistanceType distanceType, decimal distance, Quote? price);
	}
}
