/*
 * Chooses between two caller-supplied integers by the bound flag, through one shared instance. The
 * integers come as the TrueValue and FalseValue of the binding parameter.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BoolToResourceConverter : ValueConverter<bool, int>
    {
        public static readonly BoolToResourceConverter Instance = new BoolToResourceConverter();

        BoolToResourceConverter()
        {
        }

        protected override int TypedConvert(bool value, object parameter)
        {
            // The parameter must be a BoolToIntConverterValues; anything else, null included,
            // throws before the flag is read.
            if (!(parameter is BoolToIntConverterValues resources))
            {
                throw new ArgumentNullException(nameof(resources));
            }

            return value ? resources.TrueValue : resources.FalseValue;
        }
    }
}
