/*
 * Maps a flag to a theme color: true picks the positive-prices attribute and false the idle
 * up/down attribute.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BoolToIndicatedColorConverter : ValueConverter<bool, Color>
    {
        readonly View _view;

        public BoolToIndicatedColorConverter(View view)
        {
            _view = view;
        }
        
        protected override Color TypedConvert(bool value, object parameter)
        {
            int colorAttribute = value ? Resource.Attribute.colorPositivePrices : Resource.Attribute.colorUpDownIdle;

            // The attribute is resolved through the view passed to the constructor, so each view
            // needs its own instance of this converter.
            return _view.GetMaterialColor(colorAttribute);
        }
    }
}
