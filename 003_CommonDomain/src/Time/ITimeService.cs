/*
 * Declares nullable Future and server UTC reads, the server's current time converted to a given
 * zone, and readiness reporting.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
	public interface ITimeService : IReadyStatusProvider
	{
		DateTime?  Future { get; }

		DateTime? ServerUtcNow { get; }

		DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo);
	}
}
