using Common.Domain.ChartFrames;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Settings.Period;

namespace Mobile.ViewModels.Converters
{
    /// <summary>A chart period as its short name ("m5", "HA h1", "t100"...).</summary>
    public sealed class ChartFramePeriodToStringConverter : ValueConverter<ChartFramePeriod, string>
    {
        public static readonly ChartFramePeriodToStringConverter Instance = new ChartFramePeriodToStringConverter();

        private ChartFramePeriodToStringConverter()
        {
        }

        protected override string TypedConvert(ChartFramePeriod value, object parameter) => value.ToShortName();
    }

    /// <summary>
    /// An optional double (a bound of a numeric control) shown as a decimal; an unset one shows as 0, as
    /// NullableIntToDecimalConverter does.
    /// </summary>
    public sealed class NullableDoubleToDecimalConverter : ValueConverter<double?, decimal>
    {
        public static readonly NullableDoubleToDecimalConverter Instance = new NullableDoubleToDecimalConverter();

        private NullableDoubleToDecimalConverter()
        {
        }

        protected override decimal TypedConvert(double? value, object parameter) => (decimal)(value ?? 0);

        protected override double? TypedConvertBack(decimal value, object parameter) => (double)value;
    }

    /// <summary>A double (a step of a numeric control) as a decimal.</summary>
    public sealed class DoubleToDecimalConverter : ValueConverter<double, decimal>
    {
        public static readonly DoubleToDecimalConverter Instance = new DoubleToDecimalConverter();

        private DoubleToDecimalConverter()
        {
        }

        protected override decimal TypedConvert(double value, object parameter) => (decimal)value;

        protected override double TypedConvertBack(decimal value, object parameter) => (double)value;
    }
}
