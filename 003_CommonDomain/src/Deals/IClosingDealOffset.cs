/*
 * One deal offsetting a closing deal: its id, filled volume, execution time and price.
 */
using System;

namespace Common.Domain.Deals
{
	public interface IClosingDealOffset
	{
		long DealId { get; }
		decimal FilledVolume { get; }
		DateTime ExecutionTime { get; }
		decimal ExecutionPrice { get; }
	}
}
