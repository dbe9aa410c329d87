/*
 * Shows the sentiments card in the top slot only when the placement is Top; any other value
 * collapses it. It mirrors the Bottom converter, so one placement value never shows both cards.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolInfoTopSentimentsCardViewVisibilityConverter: ValueConverter<SymbolSentimentVisibility, ViewStates>
    {
        public static readonly SymbolInfoTopSentimentsCardViewVisibilityConverter Instance =
            new SymbolInfoTopSentimentsCardViewVisibilityConverter();

        SymbolInfoTopSentimentsCardViewVisibilityConverter()
        {
        }

        protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
        {
            return value == SymbolSentimentVisibility.Top ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
