using System;

namespace Common.Domain.Time
{
	/// <summary>
	/// A moment together with the time zone it is read in. Adding days or seconds moves the wall
	/// clock of that zone (so a day across a daylight saving change is still a calendar day);
	/// comparisons compare the moments.
	/// </summary>
	public readonly struct DateTimeWithTimeZone : IComparable<DateTimeWithTimeZone>, IEquatable<DateTimeWithTimeZone>
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>The moment whose wall-clock time in <paramref name="timeZone"/> is <paramref name="dateTime"/>.</summary>
		public DateTimeWithTimeZone(DateTime dateTime, TimeZoneInfo timeZone)
		{
			TimeZone = timeZone;
			var local = DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
			if (timeZone.IsInvalidTime(local))
			{
				// A wall-clock time skipped by a daylight saving change: take the first valid one after it.
				local = local.AddHours(1);
			}

			DateTimeInUtc = TimeZoneInfo.ConvertTimeToUtc(local, timeZone);
		}

		private DateTimeWithTimeZone(TimeZoneInfo timeZone, DateTime dateTimeInUtc)
		{
			TimeZone = timeZone;
			DateTimeInUtc = DateTime.SpecifyKind(dateTimeInUtc, DateTimeKind.Utc);
		}

		public TimeZoneInfo TimeZone { get; }

		public DateTime DateTimeInUtc { get; }

		/// <summary>The wall-clock time in <see cref="TimeZone"/>.</summary>
		public DateTime DateTime => TimeZoneInfo.ConvertTimeFromUtc(DateTimeInUtc, TimeZone);

		public static DateTimeWithTimeZone CreateFromUtc(DateTime dateTimeInUtc, TimeZoneInfo timeZone) =>
			new DateTimeWithTimeZone(timeZone, dateTimeInUtc);

		/// <summary>From minutes since 1970-01-01 UTC.</summary>
		public static DateTimeWithTimeZone CreateFromUtc(long minutesUtc, TimeZoneInfo timeZone) =>
			new DateTimeWithTimeZone(timeZone, UnixEpoch.AddMinutes(minutesUtc));

		public DateTimeWithTimeZone AddSeconds(double seconds) => new DateTimeWithTimeZone(DateTime.AddSeconds(seconds), TimeZone);

		public DateTimeWithTimeZone AddDays(double days) => new DateTimeWithTimeZone(DateTime.AddDays(days), TimeZone);

		/// <summary>Midnight of the latest <paramref name="firstDayOfWeek"/> at or before this day.</summary>
		public DateTimeWithTimeZone GetStartOfTheWeek(DayOfWeek firstDayOfWeek)
		{
			var date = DateTime.Date;
			var daysBack = ((int)date.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
			return new DateTimeWithTimeZone(date.AddDays(-daysBack), TimeZone);
		}

		/// <summary>Wall-clock seconds since Sunday midnight.</summary>
		public int GetSecondsFromStartOfTheWeek() =>
			(int)(DateTime - GetStartOfTheWeek(DayOfWeek.Sunday).DateTime).TotalSeconds;

		/// <summary>The same wall-clock date and time in <paramref name="year"/> (29 February becomes the 28th).</summary>
		public DateTimeWithTimeZone MoveToYear(int year)
		{
			var local = DateTime;
			var day = Math.Min(local.Day, System.DateTime.DaysInMonth(year, local.Month));
			return new DateTimeWithTimeZone(new DateTime(year, local.Month, day).Add(local.TimeOfDay), TimeZone);
		}

		public int CompareTo(DateTimeWithTimeZone other) => DateTimeInUtc.CompareTo(other.DateTimeInUtc);

		public bool Equals(DateTimeWithTimeZone other) => DateTimeInUtc == other.DateTimeInUtc;

		public override bool Equals(object obj) => obj is DateTimeWithTimeZone other && Equals(other);

		public override int GetHashCode() => DateTimeInUtc.GetHashCode();

		public override string ToString() => $"{DateTime:yyyy-MM-dd HH:mm:ss} ({TimeZone?.Id})";

		public static DateTimeWithTimeZone operator +(DateTimeWithTimeZone dateTime, TimeSpan timeSpan) =>
			new DateTimeWithTimeZone(dateTime.DateTime + timeSpan, dateTime.TimeZone);

		/// <summary>The time between two moments, whatever their zones.</summary>
		public static TimeSpan operator -(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.DateTimeInUtc - right.DateTimeInUtc;

		public static bool operator <(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.CompareTo(right) < 0;
		public static bool operator >(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.CompareTo(right) > 0;
		public static bool operator <=(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.CompareTo(right) <= 0;
		public static bool operator >=(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.CompareTo(right) >= 0;
		public static bool operator ==(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => left.Equals(right);
		public static bool operator !=(DateTimeWithTimeZone left, DateTimeWithTimeZone right) => !left.Equals(right);
	}

	/// <summary>The time between two moments, both ends included.</summary>
	public class DateTimeWithTimeZoneInterval : IDateTimeWithTimeZoneInterval
	{
		protected DateTimeWithTimeZoneInterval()
		{
		}

		public DateTimeWithTimeZoneInterval(DateTimeWithTimeZone startTime, DateTimeWithTimeZone endTime)
		{
			StartTime = startTime;
			EndTime = endTime;
		}

		public DateTimeWithTimeZone StartTime { get; protected set; }

		public DateTimeWithTimeZone EndTime { get; protected set; }
	}

	public static class DateTimeWithTimeZoneIntervalExtensions
	{
		public static bool ContainsDateTime(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone dateTime) =>
			interval.StartTime <= dateTime && dateTime <= interval.EndTime;

		public static bool Intersects(this IDateTimeWithTimeZoneInterval interval, IDateTimeWithTimeZoneInterval other) =>
			interval.StartTime <= other.EndTime && other.StartTime <= interval.EndTime;

		/// <summary>The interval ending at <paramref name="endTime"/> when that is earlier than its end.</summary>
		public static IDateTimeWithTimeZoneInterval TrimEndTimeBy(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone endTime) =>
			new DateTimeWithTimeZoneInterval(interval.StartTime, endTime < interval.EndTime ? endTime : interval.EndTime);

		/// <summary>The interval starting at <paramref name="startTime"/> when that is later than its start.</summary>
		public static IDateTimeWithTimeZoneInterval TrimStartTimeBy(this IDateTimeWithTimeZoneInterval interval, DateTimeWithTimeZone startTime) =>
			new DateTimeWithTimeZoneInterval(startTime > interval.StartTime ? startTime : interval.StartTime, interval.EndTime);
	}
}
