/*
 * Marks objects that expose their last update time in UTC.
 */
using System;

namespace Common.Domain.Trading
{
	public interface IHasUtcLastUpdateTime
	{
		DateTime UtcLastUpdateTime { get; }
	}
}
