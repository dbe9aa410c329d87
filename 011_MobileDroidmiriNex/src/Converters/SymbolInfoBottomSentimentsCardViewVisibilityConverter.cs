/*
 * Shows the sentiments card in the bottom slot only when the placement is Bottom; every other
 * SymbolSentimentVisibility value collapses it. Bound with the Top converter to the same value, it
 * leaves at most one of the two cards visible.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolInfoBottomSentimentsCardViewVisibilityConverter: ValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        public static readonly SymbolInfoBottomSentimentsCardViewVisibilityConverter Instance =
            new SymbolInfoBottomSentimentsCardViewVisibilityConverter();
        
        SymbolInfoBottomSentimentsCardViewVisibilityConverter()
        {
        }
        
        protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
        {
            return value == SymbolSentimentVisibility.Bottom ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
