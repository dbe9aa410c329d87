/*
 * Declares an item that exposes a decimal net profit for statistics.
 */
namespace Common.Domain.Trade.TradeStatistics
{
	public interface INetProfitItem
	{
		decimal NetProfit { get; }
	}
}
