/*
 * Converters that bind order and quote values to the screen. Most turn a possibly missing value
 * into text and show a dash or an empty string when it is absent. The two side converters also
 * convert back, so a toggle writes the trade side. Each converter is used through its static
 * Instance, and several expose a public Convert so code can format the same way outside bindings.
 */
using System;
using System.Globalization;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Common.Domain.TrendBars;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>A sell/buy button's selection: true for its side, and picking it sets that side.</summary>
    public sealed class TradeSideSellToTrueBuyToFalseConverter : ValueConverter<TradeSide, bool>
    {
        public static readonly TradeSideSellToTrueBuyToFalseConverter Instance = new TradeSideSellToTrueBuyToFalseConverter();

        /// <summary>
        /// Exposed so code can get the button's state without going through the binding.
        /// </summary>
        public bool Convert(TradeSide value) => value == TradeSide.Sell;

        protected override bool TypedConvert(TradeSide value, object parameter) => Convert(value);

        /// <summary>
        /// Picking the button (true) sets Sell, and clearing it (false) sets Buy, so the two states
        /// always map to the two sides.
        /// </summary>
        protected override TradeSide TypedConvertBack(bool value, object parameter) => value ? TradeSide.Sell : TradeSide.Buy;
    }

    public sealed class TradeSideBuyToTrueSellToFalseConverter : ValueConverter<TradeSide, bool>
    {
        public static readonly TradeSideBuyToTrueSellToFalseConverter Instance = new TradeSideBuyToTrueSellToFalseConverter();

        public bool Convert(TradeSide value) => value == TradeSide.Buy;

        protected override bool TypedConvert(TradeSide value, object parameter) => Convert(value);

        /// <summary>
        /// Mirror of the sell converter: true gives Buy, false gives Sell.
        /// </summary>
        protected override TradeSide TypedConvertBack(bool value, object parameter) => value ? TradeSide.Buy : TradeSide.Sell;
    }

    /// <summary>The value in the format the binding passes ("{0:n1}"...), or a dash when there is none.</summary>
    public sealed class ValueToFormattedStringOrDashConverter : ValueConverter<object, string>
    {
        public static readonly ValueToFormattedStringOrDashConverter Instance = new ValueToFormattedStringOrDashConverter();

        /// <summary>
        /// Null gives a dash. A string parameter is used as a composite format with the value as
        /// argument 0, so "{0:n1}" with 1234.56 gives "1,234.6" in en-US. Any other parameter falls
        /// back to the value's own ToString.
        /// </summary>
        protected override string TypedConvert(object value, object parameter) => value == null ? "-"
            : parameter is string format ? string.Format(CultureInfo.CurrentCulture, format, value) : value.ToString();
    }

    /// <summary>A time left ("1d 02:03:04", "02:03:04"), or empty when there is none.</summary>
    public sealed class NullableTimeSpanToStringConverter : ValueConverter<TimeSpan?, string>
    {
        public static readonly NullableTimeSpanToStringConverter Instance = new NullableTimeSpanToStringConverter();

        /// <summary>
        /// A null value gives an empty string. With whole days the day count is shown apart,
        /// because hh only runs 0 to 23: 1 day 2:03:04 gives "1d 02:03:04", while 2:03:04 gives
        /// "02:03:04".
        /// </summary>
        protected override string TypedConvert(TimeSpan? value, object parameter) => value is not { } span ? string.Empty
            : span.Days > 0 ? span.ToString(@"d\d\ hh\:mm\:ss", CultureInfo.InvariantCulture) : span.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>True when the value equals the binding's parameter.</summary>
    public sealed class EqualsToBooleanConverter : ValueConverter<object, bool>
    {
        public static readonly EqualsToBooleanConverter Instance = new EqualsToBooleanConverter();

        /// <summary>
        /// Uses static object.Equals, so two nulls count as equal and boxed enums or numbers
        /// compare by value, not by reference.
        /// </summary>
        protected override bool TypedConvert(object value, object parameter) => Equals(value, parameter);
    }

    /// <summary>A price with its symbol's digits, or a dash.</summary>
    public sealed class NullableQuoteToStringConverter : ValueConverter<Quote?, string>
    {
        public static readonly NullableQuoteToStringConverter Instance = new NullableQuoteToStringConverter();

        /// <summary>
        /// A null quote gives "-"; otherwise the quote formats its own price.
        /// </summary>
        protected override string TypedConvert(Quote? value, object parameter) => value?.GetFormattedPrice() ?? "-";
    }

    /// <summary>The day's change in pips, signed ("+12.3"), or a dash.</summary>
    public sealed class DailyChangePipsConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePipsConverter Instance = new DailyChangePipsConverter();

        /// <summary>
        /// The three sections format positive, negative and zero values. 12.34 gives "+12.3". A
        /// non-zero value that rounds to zero, such as -0.04, is formatted by the third section as
        /// "0.0".
        /// </summary>
        public static string Convert(decimal? value) => value is { } v ? v.ToString("+0.0;-0.0;0.0", CultureInfo.CurrentCulture) : "-";

        protected override string TypedConvert(decimal? value, object parameter) => Convert(value);
    }

    /// <summary>The day's change in percent, signed ("+0.25%"), or a dash.</summary>
    public sealed class DailyChangePercentConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentConverter Instance = new DailyChangePercentConverter();

        /// <summary>
        /// Same section rules as the pips converter, with two decimals and a percent sign: 0.254
        /// gives "+0.25%", and null gives "-".
        /// </summary>
        public static string Convert(decimal? value) => value is { } v ? v.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%" : "-";

        protected override string TypedConvert(decimal? value, object parameter) => Convert(value);
    }

    public sealed class TimeFrameToStringConverter : ValueConverter<TimeFrame?, string>
    {
        public static readonly TimeFrameToStringConverter Instance = new TimeFrameToStringConverter();

        /// <summary>
        /// A null time frame gives an empty string rather than a dash.
        /// </summary>
        protected override string TypedConvert(TimeFrame? value, object parameter) => value?.ToLongName() ?? string.Empty;
    }

    /// <summary>A day's name in the current language.</summary>
    public sealed class DayOfWeekConverter : ValueConverter<DayOfWeek, string>
    {
        public static readonly DayOfWeekConverter Instance = new DayOfWeekConverter();

        /// <summary>
        /// Takes the day name from the current culture's date format, so Monday shows in the user's
        /// language.
        /// </summary>
        protected override string TypedConvert(DayOfWeek value, object parameter) => CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(value);
    }

    /// <summary>A share of the balance ("1.25%"), or a dash.</summary>
    public sealed class BalancePercentConverter : ValueConverter<decimal?, string>
    {
        public static readonly BalancePercentConverter Instance = new BalancePercentConverter();

        /// <summary>
        /// A single-section format with no plus sign: 1.25 gives "1.25%", and -1.5 keeps its minus
        /// as "-1.50%".
        /// </summary>
        protected override string TypedConvert(decimal? value, object parameter) => value is { } v ? v.ToString("0.00", CultureInfo.CurrentCulture) + "%" : "-";
    }

    /// <summary>The day's change in percent in parentheses ("(+0.25%)"), or a dash.</summary>
    public sealed class DailyChangePercentInParenthesisConverter : ValueConverter<decimal?, string>
    {
        public static readonly DailyChangePercentInParenthesisConverter Instance = new DailyChangePercentInParenthesisConverter();

        /// <summary>
        /// Null is checked here so the dash is not wrapped; 0.25 goes through
        /// DailyChangePercentConverter and gives "(+0.25%)".
        /// </summary>
        protected override string TypedConvert(decimal? value, object parameter) => value == null ? "-" : "(" + DailyChangePercentConverter.Convert(value) + ")";
    }
}
