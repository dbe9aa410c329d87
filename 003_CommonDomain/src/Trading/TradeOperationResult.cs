/*
 * Outcome of a trade operation; Successful is the default value.
 */
namespace Common.Domain.Trading
{
	public enum TradeOperationResult
	{
		Successful,
		Error
	}
}
