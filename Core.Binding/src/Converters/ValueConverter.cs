/*
 * Base for typed converters. Convert and ConvertBack check the incoming object's type and pass a
 * matching value, or null as default, to the typed virtual methods. Any other type gives
 * BindingConstant.UnsetValue. The typed methods throw NotSupportedException unless a subclass
 * overrides them.
 */
using System;

namespace Core.Binding.Converters
{
    /// <summary>
    /// Typed converter; a value of another type than <typeparamref name="TFrom"/> is not converted
    /// and the binding uses its fallback instead.
    /// </summary>
    public abstract class ValueConverter<TFrom, TTo> : IValueConverter
    {
        public object Convert(object value, object parameter)
        {
            if (value is TFrom typed)
            {
                return TypedConvert(typed, parameter);
            }

            // Null is passed on as default(TFrom), for example 0 for an int source, instead of
            // being treated as a mismatch.
            return value == null ? TypedConvert(default, parameter) : BindingConstant.UnsetValue;
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is TTo typed)
            {
                return TypedConvertBack(typed, parameter);
            }

            return value == null ? TypedConvertBack(default, parameter) : BindingConstant.UnsetValue;
        }

        protected virtual TTo TypedConvert(TFrom value, object parameter)
        {
            throw new NotSupportedException($"{GetType().Name} does not convert {value}");
        }

        /// <summary>
        /// A subclass that overrides only TypedConvert still throws here for every matching value,
        /// because ConvertBack reaches this method.
        /// </summary>
        protected virtual TFrom TypedConvertBack(TTo value, object parameter)
        {
            throw new NotSupportedException($"{GetType().Name} converts one way only");
        }
    }
}
