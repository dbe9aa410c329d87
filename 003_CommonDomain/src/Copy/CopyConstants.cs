/*
 * Holds the minimum equity stop-loss amount, 50 in USD, as a decimal constant.
 */
namespace Common.Domain.Copy
{
    public static class CopyConstants
	{
		public const decimal MinEquityStopLossInUsd = 50.0m;
	}
}
