/*
 * Declares the local clock, read both as UTC and as local time.
 */
using System;

namespace Common.Domain.Time
{
	public interface ILocalTimeService
	{
		DateTime LocalUtcNow { get; }
		DateTime LocalNow { get; }
	}
}
