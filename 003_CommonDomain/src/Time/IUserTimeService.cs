/*
 * Extends IUserTimeOffsetService with nullable user and server clocks, time-zone conversion, and
 * the conversion of two user times to UTC, returned together as a tuple.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;

namespace Common.Domain.Time
{
	public interface IUserTimeService : IUserTimeOffsetService
	{
		DateTime? UserNow { get; }

		DateTime? ServerUtcNow { get; }

		DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo);

		(DateTime userTimeUtc1, DateTime userTimeUtc2) UserTimeToUtc(DateTime userTime1, DateTime userTime2);
	}
}
