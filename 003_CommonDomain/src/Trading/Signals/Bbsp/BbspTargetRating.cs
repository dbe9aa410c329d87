/*
 * Target rating with explicit values: Low 0, Good 1, Strong 2.
 */
namespace Common.Domain.Trading.Signals.Bbsp
{
	public enum BbspTargetRating
	{
		Low = 0,
		Good = 1,
		Strong = 2,
	}
}
