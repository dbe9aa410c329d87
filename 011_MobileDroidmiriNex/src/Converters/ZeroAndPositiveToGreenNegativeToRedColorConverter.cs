/*
 * Colors a decimal amount through the stored view: the positive-prices attribute for zero and
 * above, the negative-prices attribute below zero.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ZeroAndPositiveToGreenNegativeToRedColorConverter : ValueConverter<decimal, Color>
    {
        readonly View _view;

        public ZeroAndPositiveToGreenNegativeToRedColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(decimal value, object parameter)
        {
            // Traced: 0m and 12.5m pick colorPositivePrices, and -0.01m picks colorNegativePrices.
            var attribute = value >= 0 ? Resource.Attribute.colorPositivePrices : Resource.Attribute.colorNegativePrices;
            
            return _view.GetMaterialColor(attribute);
        }
    }
}
