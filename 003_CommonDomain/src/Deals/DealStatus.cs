/*
 * Deal outcome states: filled, partially filled, rejected, error, missed or internally rejected.
 */
namespace Common.Domain.Deals
{
	public enum DealStatus
	{
		Filled,
		PartiallyFilled,
		Rejected,
		Error,
		Missed,
		InternallyRejected
	}
}
