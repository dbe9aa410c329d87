using System;
using System.Globalization;

namespace Core.Binding.Extensions
{
    /// <summary>
    /// Fits a bound value to the member it is written to, on the way to a view and back.
    /// </summary>
    public static class MvxTypeExtensions
    {
        /// <summary>
        /// Null gives a value type's default; a number of another value type (a view model's double for a control's
        /// decimal) is converted.
        /// </summary>
        public static object MakeSafeValue(this Type type, object value)
        {
            if (value == null)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }

            var underlyingType = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value) || !underlyingType.IsValueType || underlyingType.IsEnum || !value.GetType().IsValueType || !(value is IConvertible))
            {
                return value;
            }

            return Convert.ChangeType(value, underlyingType, CultureInfo.InvariantCulture);
        }
    }
}
