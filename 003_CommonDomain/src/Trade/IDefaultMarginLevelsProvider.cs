/*
 * Supplies default margin levels plus a single restricted margin level value.
 */
using System.Collections.Generic;

namespace Common.Domain.Trade
{
	public interface IDefaultMarginLevelsProvider
	{
		IEnumerable<decimal> DefaultMarginLevels { get; }
		decimal RestrictedMarginLevel { get; }
	}
}
