/*
 * Separates a plain order update from a partial fill; Update is the default.
 */
namespace Common.Domain.Trading.Orders
{
	public enum OrderUpdateType
	{
		Update,
		PartialFill
	}
}
