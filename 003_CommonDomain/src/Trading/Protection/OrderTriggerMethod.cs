/*
 * How a stop is triggered; the values are fixed at 0 to 3.
 */
namespace Common.Domain.Trading.Protection
{
	public enum OrderTriggerMethod
	{
		Trade = 0,
		Opposite = 1,
		DoubleTrade = 2,
		DoubleOpposite = 3
	}
}
