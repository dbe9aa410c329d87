/*
 * Formats a quote's price so that its last PointDigits characters get a smaller text size than the
 * rest. Subclasses can replace both spans and the placeholder shown when there is no quote.
 */
namespace Mobile.Droid.miriNex.Converters;

using Android.Text;
using Android.Text.Style;
using Core.Binding.Converters;
using Common.Domain.Symbols.Quotes;

public class QuoteToFormattedStringConverter : ValueConverter<Quote?, string>
{
    public static readonly QuoteToFormattedStringConverter Instance = new QuoteToFormattedStringConverter();

    /// <summary>
    /// The true argument to AbsoluteSizeSpan makes these sizes dip rather than pixels.
    /// </summary>
    protected virtual MetricAffectingSpan MainSpan { get; } = new AbsoluteSizeSpan(16, true);
    protected virtual MetricAffectingSpan PipsSpan { get; } = new AbsoluteSizeSpan(12, true);
    protected virtual SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("-");

    protected QuoteToFormattedStringConverter()
    {
    }

    /// <summary>
    /// A binding receives plain text only, because ToString drops the spans.
    /// </summary>
    protected override string TypedConvert(Quote? value, object? parameter)
    {
        return Convert(value).ToString();
    }

    public ISpannable Convert(Quote? value)
    {
        if (!value.HasValue)
        {
            return NoValueToConvertSpannableString;
        }

        var quoteFromServer = value.Value;
        string quotePrice = quoteFromServer.GetFormattedPrice();
        var spannableValue = new SpannableString(quotePrice);
        // For example, the price "1.23456" with PointDigits 2 gives a main length of 5. So "1.234"
        // is drawn at 16 and "56" at 12.
        int mainPartLength = quotePrice.Length - quoteFromServer.DigitsInfo.PointDigits;

        spannableValue.SetSpan(MainSpan, 0, mainPartLength, SpanTypes.ExclusiveExclusive);
        spannableValue.SetSpan(PipsSpan, mainPartLength, quotePrice.Length, SpanTypes.ExclusiveExclusive);

        return spannableValue;
    }
}
