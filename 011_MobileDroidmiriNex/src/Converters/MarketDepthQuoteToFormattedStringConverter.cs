/*
 * Market-depth variant of the quote formatter that inherits all of its formatting and replaces
 * only the no-value text with an empty SpannableString, so a missing quote shows nothing.
 */
using Android.Text;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MarketDepthQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
	{
		public static MarketDepthQuoteToFormattedStringConverter Instance { get; } = new MarketDepthQuoteToFormattedStringConverter();

		private MarketDepthQuoteToFormattedStringConverter()
		{
		}

		protected override SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("");
	}

}
