/*
 * Read-only view of a position with its id, side, prices, times, volume and optional profit, swap
 * and commission amounts, plus a nested contract giving the symbol name and digit info.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Copy
{
	public interface ICIdPosition
	{
		long PositionId { get; }
		TradeSide TradeSide { get; }
		decimal? GrossProfit { get; }
		decimal EntryPrice { get; }
		DateTime OpenDateTime { get; }
		DateTime LastUpdatedDateTime { get; }
		decimal Volume { get; }
		int MoneyDigits { get; }
		ICIdSymbolInfo SymbolInfo { get; }
		decimal? Swap { get; }

		decimal? Commission { get; }
		decimal? MirroringCommission { get; }
		decimal? IntroducingBrokerCommission { get; }
	}

	public interface ICIdSymbolInfo
	{
		string Name { get; }
		DigitsInfo DigitsInfo { get; }
	}
}
