/*
 * Shared format strings. The ones with a {0:...} placeholder are composite formats for
 * string.Format; the bare ones are patterns for a ToString call. Output from n, N and month names
 * follows the current culture.
 */
namespace Core.Framework.Extension
{
	public static class Format
	{
		public const string FileNameDate = "yyyy-MM-dd_HH-mm";

		/// <summary>
		/// The n specifier uses the culture's default decimal count, which is two under en-US, so
		/// 1234.5 gives "1,234.50".
		/// </summary>
		public const string Money = "{0:n}";

		public const int SatoshiPrecision = 8; //bitcoin has 8 digits after the radix point and can be represented on 64-bit

		public const string MoneyWithCents = "{0:n2}";
		/// <summary>
		/// Trailing zeros are dropped: 12.5 gives "12.5", and 12 gives "12".
		/// </summary>
		public const string MoneyWithOptionalCents = "{0:0.##}";
		public const string MoneyWithoutCents = "{0:n0}";

		public const string Volume = "{0:n}";

		public const string Quantity = "{0:0.00}";

		public const string Integer = "{0:n0}";

		public const string UsdVolume = "$ {0:n}";

		public const string UsdInteger = "$ {0:n0}";

		/// <summary>
		/// The no-break space keeps the dollar sign and the amount on one line.
		/// </summary>
		public const string UsdString = "$\u00A0{0}";

		public const string Pips = "{0:n1}";

		/// <summary>
		/// No scaling is done here, unlike Percentage: 150 gives "150.00%" under en-US.
		/// </summary>
		public const string MarginLevel = "{0:n}%";

		/// <summary>
		/// The colons are escaped because TimeSpan custom formats need literal characters escaped.
		/// </summary>
		public const string TimeWithMinutesAndPlaceholder = "{0:hh\\:mm}";
		public const string TimeWithSecondsAndPlaceholder = "{0:hh\\:mm\\:ss}";

		public const string DateWithPlaceholder = "{0:dd/MM/yyyy}";
		public const string ShortDateWithPlaceholder = "{0:dd/MM/yy}";

		public const string DateTimeWithMilliseconds = "dd/MM/yyyy HH:mm:ss.fff";
		public const string DateTimeWithSeconds = "dd/MM/yyyy HH:mm:ss";
		public const string DateTimeWithSecondsAndPlaceholder = "{0:dd/MM/yyyy HH:mm:ss}";

		public const string DateTimeWithMinutes = "dd/MM/yyyy HH:mm";

		public const string DayMonthHourMinute = "dd MMM HH:mm";
		public const string TrimmedDayMonthHourMinute = "d MMM HH:mm";

		public const string EntryDateTime = "{0:HH:mm dd.MM.yyyy}";

		public const string LongDate = "MMM dd yyyy";
		public const string DayAndMonth = "dd MMMM";
		public const string DateTimeWithMiddaySign = "MMM dd hh:mm tt";

		/// <summary>
		/// The % specifier multiplies by 100: 0.1234 gives "12.34%".
		/// </summary>
		public const string Percentage = "{0:0.00%}";

		/// <summary>
		/// A value of 100 gives "1:100".
		/// </summary>
		public const string Leverage = "1:{0}";

		/// <summary>
		/// The sections give the positive, negative and zero forms: 2.5 and -1.2 give "+2.5
		/// (-1.20%)".
		/// </summary>
		public const string DailyChange = "{0:+0.0;-0.0;0.0} ({1:+0.00;-0.00;0.00}%)";

		public const string Roi = "{0:+0.00;-0.00;0.00}%";

		public const string TimeHoursMinutesSeconds = "hh\\:mm\\:ss";
		public const string TimeHoursMinutes12HourFormat = "hh\\:mm";
		public const string TimeHoursMinutes24HourFormat = "HH\\:mm";

		public const string ListItem = "• {0}";
		public const string PriceDistance = "#,##0.###";

		public const string WatchlistPriceDistance = "0.0##";

		public const string AngleAndDegree = "{0:N0}°";
	}
}
