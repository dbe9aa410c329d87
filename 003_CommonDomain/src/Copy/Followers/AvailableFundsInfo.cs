/*
 * Holds a follower's available funds together with optional unrealized management and performance
 * fees; both fees default to null when the caller omits them.
 */
namespace Common.Domain.Copy.Followers
{
	public class AvailableFundsInfo
	{
		public decimal AvailableFunds { get; }
		public decimal? UnrealizedManagementFee { get; }
		public decimal? UnrealizedPerformanceFee { get; }

		public AvailableFundsInfo(decimal availableFunds, decimal? unrealizedManagementFee = default, decimal? unrealizedPerformanceFee = default)
		{
			AvailableFunds = availableFunds;
			UnrealizedManagementFee = unrealizedManagementFee;
			UnrealizedPerformanceFee = unrealizedPerformanceFee;
		}
	}
}
