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
}
