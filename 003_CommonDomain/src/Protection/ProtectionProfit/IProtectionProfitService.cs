/*
 * Computes pips from a nullable protection price against a double entry price, for the given trade
 * side and DigitsInfo.
 */
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Protection.ProtectionProfit
{
	public interface IProtectionProfitService
	{
		decimal CalculatePips(double? protectionPrice, double entryPrice, TradeSide tradeSide, DigitsInfo digitsInfo);
	}
}
