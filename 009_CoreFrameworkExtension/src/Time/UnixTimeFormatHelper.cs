using System;

namespace Core.Framework.Extension.Time
{
	/// <summary>
	/// Converts between DateTime and Unix time (seconds or milliseconds since 1970-01-01 UTC), the form the
	/// server protocol carries timestamps in.
	/// </summary>
	public static class UnixTimeFormatHelper
	{
		/// <summary>
		/// The Unix epoch, the earliest time a timestamp can hold.
		/// </summary>
		public static readonly DateTime Min = DateTime.UnixEpoch;

		public static readonly DateTime Max = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

		/// <summary>
		/// Returns a UTC DateTime.
		/// </summary>
		public static DateTime GetDateTimeFromMilliseconds(long milliseconds) => Min.AddMilliseconds(milliseconds);

		public static DateTime GetDateTimeFromSeconds(long seconds) => Min.AddSeconds(seconds);

		/// <summary>
		/// A Local time is converted to UTC first; Utc and Unspecified are read as UTC.
		/// </summary>
		public static long GetTotalMillisecondsFrom1970(DateTime dateTime)
		{
			if (dateTime.Kind == DateTimeKind.Local)
				dateTime = dateTime.ToUniversalTime();

			return (dateTime.Ticks - Min.Ticks) / TimeSpan.TicksPerMillisecond;
		}
	}
}
