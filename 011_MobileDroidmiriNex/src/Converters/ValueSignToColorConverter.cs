/*
 * Colors a nullable decimal by its sign through the held view. Positive and negative values use
 * fixed ids, while zero and null use a default id that the converter parameter can replace.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using Android.Graphics;
    using Android.Views;
    using Core.Binding.Converters;
    using Mobile.Droid.miriNex.Views.Extensions;

    public sealed class ValueSignToColorConverter : ValueConverter<decimal?, Color>
    {
        private readonly View _view;

        public ValueSignToColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(decimal? value, object parameter)
            => _view.GetMaterialColor(GetAttribute(value, parameter));

        private static int GetAttribute(decimal? value, object parameter)
        {
            int attribute = 2130903317;

            if (parameter is not null)
            {
                // The parameter is unboxed as int, so a non-null parameter of any other type
                // throws InvalidCastException.
                attribute = (int) parameter;
            }

            // Lifted comparisons with null are false, so null skips both sign checks. For example,
            // 5 gives the positive id, while 0 or null gives the parameter or default id.
            if (value > 0)
            {
                return 2130903323;
            }

            if (value < 0)
            {
                return 2130903302;
            }

            return attribute;
        }
    }
}
