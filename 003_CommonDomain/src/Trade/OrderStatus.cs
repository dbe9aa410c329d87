namespace Common.Domain.Trade
{
	/// <summary>
	/// Members are not numbered explicitly, so their numbers follow the order shown.
	/// </summary>
	public enum OrderStatus
	{
		Filled, // OA_FILLED - Filled order
		Expired, // OA_EXPIRED - Expired order
		Created, // OA_NEW - New unprocessed order.
		Accepted, // OA_PLACED - Processed order, placed in exchange order book
		Error, // OA_REJECTED - Processed order, rejected by the server
		Cancelled // OA_CANCELLED - Cancelled order.
	}
}
