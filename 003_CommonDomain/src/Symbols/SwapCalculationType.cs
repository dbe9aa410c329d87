/*
 * Tells whether the swap of a symbol is counted in points or as a percentage.
 */
namespace Common.Domain.Symbols {
	public enum SwapCalculationType {
		Points,
		Percentage
	}
}
