/*
 * Whether a deal opens or closes a position.
 */
namespace Common.Domain.Deals
{
	public enum PositionImpact
	{
		Opening,
		Closing
	}
}
