/*
 * Two protection kinds: StopLoss is 0 and TakeProfit is 1.
 */
namespace Common.Domain.Protection
{
	public enum ProtectionType
	{
		StopLoss,
		TakeProfit
	}
}
