/*
 * Colors a TextView's text by a symbol's daily price change, using the color that
 * DailyChangeToColorConverter works out.
 */
using System.Linq.Expressions;
using Android.Widget;
using Com.Airbnb.Lottie;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    public static class TextViewExtensions
    {
        public static void ApplyDailyChangeTextColor(this TextView self, ISymbolPriceDeviation symbolPriceDeviation)
        {
            // Passes the view itself along with the deviation, so the converter can use it to work
            // out the color.
            var color = DailyChangeToColorConverter.Convert(symbolPriceDeviation, self);
            self.SetTextColor(color);
        }
    }
}
