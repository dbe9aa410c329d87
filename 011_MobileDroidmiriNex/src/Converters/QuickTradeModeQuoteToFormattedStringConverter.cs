/*
 * Configures the base quote formatter for quick trade mode through a shared instance. The main
 * part keeps its normal size, and the pips part is drawn at 60 percent.
 */
using Android.Text.Style;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class QuickTradeModeQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
    {
        protected override MetricAffectingSpan MainSpan
        {
            get;
        } = new RelativeSizeSpan(1.0f);

        protected override MetricAffectingSpan PipsSpan
        {
            // RelativeSizeSpan scales the current text size, so with 20sp text the pips part
            // renders at 12sp.
            get;
        } = new RelativeSizeSpan(.6f);
        
        public static readonly QuickTradeModeQuoteToFormattedStringConverter Instance =
            new QuickTradeModeQuoteToFormattedStringConverter();

        QuickTradeModeQuoteToFormattedStringConverter()
        {
        }
    }
}
