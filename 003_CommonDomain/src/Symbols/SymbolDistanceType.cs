/*
 * Tells whether the minimum stop and take-profit distances of a symbol are in points or in
 * percent.
 */
namespace Common.Domain.Symbols {
	public enum SymbolDistanceType {
		DistanceInPoints,
		DistanceInPercentage
	}
}
