using System.Globalization;
using Common.Domain.Account;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>A return given as a rate (0.125) shown as a signed percentage (+12.50%).</summary>
    public sealed class RoiValueInRateToFormattedStringConverter : ValueConverter<decimal, string>
    {
        public static readonly RoiValueInRateToFormattedStringConverter Instance = new RoiValueInRateToFormattedStringConverter();

        private RoiValueInRateToFormattedStringConverter()
        {
        }

        protected override string TypedConvert(decimal value, object parameter) => value.ToString("+0.00%;-0.00%;0.00%", CultureInfo.CurrentCulture);
    }

    /// <summary>Live or demo money, as the copy cards name it.</summary>
    public sealed class EnvironmentTypeToTextConverter : ValueConverter<EnvironmentType, string>
    {
        public static readonly EnvironmentTypeToTextConverter Instance = new EnvironmentTypeToTextConverter();

        private EnvironmentTypeToTextConverter()
        {
        }

        protected override string TypedConvert(EnvironmentType value, object parameter) => value == EnvironmentType.Live ? "Live" : "Demo";
    }

    /// <summary>A return given in percent (12.5) shown signed with two decimals (+12.50%); no value shows a dash.</summary>
    public sealed class RoiValueInPercentToFormattedStringConverter : ValueConverter<decimal?, string>
    {
        public static readonly RoiValueInPercentToFormattedStringConverter Instance = new RoiValueInPercentToFormattedStringConverter();

        protected override string TypedConvert(decimal? value, object parameter) =>
            value == null ? "-" : value.Value.ToString("+0.00;-0.00;0.00", CultureInfo.CurrentCulture) + "%";
    }

    /// <summary>The value put into the format the binding passes (as StringFormatConverter), but a dash for zero or no value.</summary>
    public sealed class StringFormatWithZeroToDashConverter : ValueConverter<object, string>
    {
        public static readonly StringFormatWithZeroToDashConverter Instance = new StringFormatWithZeroToDashConverter();

        protected override string TypedConvert(object value, object parameter) =>
            value == null || System.Convert.ToDecimal(value, CultureInfo.InvariantCulture) == 0 ? "-"
            : parameter is string format ? string.Format(CultureInfo.CurrentCulture, format, value) : value.ToString();
    }

    /// <summary>A count, or a dash while it is not known.</summary>
    public sealed class NullableLongToStringConverter : ValueConverter<long?, string>
    {
        public static readonly NullableLongToStringConverter Instance = new NullableLongToStringConverter();

        protected override string TypedConvert(long? value, object parameter) => value?.ToString("N0", CultureInfo.CurrentCulture) ?? "-";
    }

    /// <summary>Half opacity for an item that cannot be used yet (true), full opacity otherwise.</summary>
    public sealed class BooleanToUnavailableAlphaConverter : ValueConverter<bool, float>
    {
        public static readonly BooleanToUnavailableAlphaConverter Instance = new BooleanToUnavailableAlphaConverter();

        protected override float TypedConvert(bool value, object parameter) => value ? 0.5f : 1f;
    }
}
