/*
 * Declares nullable gross, net, and net-without-closing-commissions profit figures.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IPositionProfits
	{
		decimal? GrossProfit { get; }
		decimal? NetProfit { get; }
		decimal? NetProfitWithoutClosingCommissions { get; }
	}
}
