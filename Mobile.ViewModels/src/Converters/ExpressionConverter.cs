using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// One-way converter that runs a function the caller gives on each source value.
    /// </summary>
    public sealed class ExpressionConverter<TFrom, TTo> : ValueConverter<TFrom, TTo>
    {
        private readonly Func<TFrom, TTo> _convert;

        public ExpressionConverter(Func<TFrom, TTo> convert)
        {
            _convert = convert ?? throw new ArgumentNullException(nameof(convert));
        }

        protected override TTo TypedConvert(TFrom value, object parameter)
        {
            return _convert(value);
        }
    }
}
