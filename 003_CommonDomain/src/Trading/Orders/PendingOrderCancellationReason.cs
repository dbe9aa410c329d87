/*
 * Reason a pending order ended: cancelled, expired or rejected; Cancelled is the default.
 */
namespace Common.Domain.Trading.Orders
{
	public enum PendingOrderCancellationReason
	{
		Cancelled,
		Expired,
		Rejected
	}
}
