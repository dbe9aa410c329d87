/*
 * Colors by trade side by passing the view to the TradeSide ToColor extension. The binding path
 * and the static Convert make the same call, so both give the same color for the same view.
 */
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToColorConverter : ValueConverter<TradeSide, Color>
    {
        readonly View _view;

        public TradeSideToColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(TradeSide value, object parameter)
        {
            return Convert(value, _view);
        }

        public static Color Convert(TradeSide value, View view)
        {
            return value.ToColor(view);
        }
    }
}
