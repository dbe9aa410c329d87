/*
 * Formats any value as text. IFormattable values such as numbers and dates use their default
 * format in the current culture, other values use their own ToString, and null gives null.
 */
using System;
using System.Globalization;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>A value's own text in the current culture.</summary>
    public sealed class ToStringConverter<T> : ValueConverter<T, string>
    {
        public static readonly ToStringConverter<T> Instance = new ToStringConverter<T>();

        private ToStringConverter()
        {
        }

        protected override string TypedConvert(T value, object parameter) =>
            value is IFormattable formattable ? formattable.ToString(null, CultureInfo.CurrentCulture) : value?.ToString();
    }
}
