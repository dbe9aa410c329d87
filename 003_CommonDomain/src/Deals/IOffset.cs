/*
 * One offsetting deal: its id, volume, time, and an execution price held as a double.
 */
using System;

namespace Common.Domain.Deals
{
	public interface IOffset
	{
		long DealId { get; }

		decimal Volume { get; }

		double ExecutionPrice { get; }

		DateTime ExecutionTime { get; }
	}
}
