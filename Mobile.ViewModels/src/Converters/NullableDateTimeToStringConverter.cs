using System;
using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>A time as the trade app's lists show it ("14:05 03.07.2024"), or a dash when there is none.</summary>
    public sealed class NullableDateTimeToStringConverter : ValueConverter<DateTime?, string>
    {
        public static readonly NullableDateTimeToStringConverter Instance = new NullableDateTimeToStringConverter();

        private NullableDateTimeToStringConverter()
        {
        }

        protected override string TypedConvert(DateTime? value, object parameter) => value?.ToString("HH:mm dd.MM.yyyy", CultureInfo.InvariantCulture) ?? "-";
    }
}
