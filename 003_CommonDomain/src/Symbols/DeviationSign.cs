/*
 * Sign of a price deviation, as produced by the daily deviation-sign value source.
 */
namespace Common.Domain.Symbols {
	public enum DeviationSign {
		Negative,
		Zero,
		Positive
	}
}
