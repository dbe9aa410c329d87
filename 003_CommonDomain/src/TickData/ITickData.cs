/*
 * Declares a single tick: a decimal value stamped with a DateTime.
 */
using System;

namespace Common.Domain.TickData
{
	public interface ITickData
	{
		DateTime DateTime { get; }
		decimal Tick { get; }
	}
}
