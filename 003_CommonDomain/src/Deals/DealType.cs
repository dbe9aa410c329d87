/*
 * Deal kinds: market or limit.
 */
namespace Common.Domain.Deals
{
	public enum DealType
	{
		Market,
		Limit
	}
}
