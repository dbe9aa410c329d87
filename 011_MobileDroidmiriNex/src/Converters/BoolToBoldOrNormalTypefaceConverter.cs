/*
 * Turns a bound value into the platform default typeface: bold when the value is true, normal
 * otherwise. One shared instance is exposed, and conversion back is not supported.
 */
using System;
using Android.Graphics;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BoolToBoldOrNormalTypefaceConverter : ValueConverter<object, object>
    {
        public static readonly BoolToBoldOrNormalTypefaceConverter Instance = new BoolToBoldOrNormalTypefaceConverter();

        BoolToBoldOrNormalTypefaceConverter()
        {
        }

        protected override object TypedConvert(object value, object parameter)
        {
            // object.Equals matches only a boxed true, so null, false or a string such as "true"
            // all give the normal style.
            return Typeface.DefaultFromStyle(object.Equals(value, true) ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }

        protected override object TypedConvertBack(object value, object parameter)
        {
            throw new NotImplementedException();
        }
    }
}
