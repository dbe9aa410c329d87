/*
 * Formats a time zone offset as a UTC label through one shared instance: zero gives "UTC", whole
 * hours give "UTC+3", and other offsets add minutes, as in "UTC-5:30".
 */
using System;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>A time zone offset as the settings list shows it: "UTC", "UTC+3", "UTC-5:30".</summary>
    public sealed class UtcTimeOffsetConverter : ValueConverter<TimeSpan, string>
    {
        public static readonly UtcTimeOffsetConverter Instance = new UtcTimeOffsetConverter();

        private UtcTimeOffsetConverter()
        {
        }

        protected override string TypedConvert(TimeSpan value, object parameter)
        {
            if (value == TimeSpan.Zero)
                return "UTC";

            var sign = value < TimeSpan.Zero ? "-" : "+";
            // Duration takes the absolute value, so the sign is printed once: −5:30 gives sign "-"
            // and offset 5:30.
            var offset = value.Duration();
            // Only Hours and Minutes are printed; seconds and whole days do not appear.
            return offset.Minutes == 0 ? $"UTC{sign}{offset.Hours}" : $"UTC{sign}{offset.Hours}:{offset.Minutes:00}";
        }
    }
}
