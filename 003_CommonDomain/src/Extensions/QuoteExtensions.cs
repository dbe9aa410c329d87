/*
 * Turns raw decimal or double prices into Quote values bound to a symbol's digit settings, and
 * formats optional quotes. The ISymbol overloads take the symbol's DigitsInfo and defer to the
 * DigitsInfo overloads. The nullable overloads return null instead of building a quote.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Extensions
{
    public static class QuoteExtensions
    {
        public static decimal GetDecimalValue(this Quote quote)
        {
            return quote.Value;
        }

        public static Quote ToQuote(this decimal value, DigitsInfo digitsInfo)
        {
            return new Quote(digitsInfo, value);
        }

        public static Quote ToQuote(this double price, DigitsInfo digitsInfo)
        {
            // The double is cast to decimal first, so the quote is built from the decimal nearest
            // the double.
            return ToQuote((decimal)price, digitsInfo);
        }

        public static Quote? ToQuote(this decimal? value, DigitsInfo digitsInfo)
        {
            return value != null ? value.Value.ToQuote(digitsInfo) : (Quote?)null;
        }

        public static Quote ToQuote(this double price, ISymbol symbol)
        {
            return ToQuote(price, symbol.DigitsInfo);
        }

        public static Quote ToQuote(this decimal price, ISymbol symbol)
        {
            return ToQuote(price, symbol.DigitsInfo);
        }

        public static Quote? ToQuote(this decimal? price, ISymbol symbol)
        {
            return price != null ? price.Value.ToQuote(symbol.DigitsInfo) : (Quote?)null;
        }

        /// <summary>
        /// A missing quote shows the placeholder, a dash unless the caller passes another string.
        /// </summary>
        public static string GetFormattedPriceOrDefault(this Quote? quote, string @default = "-")
        {
            return quote.HasValue ? quote.Value.GetFormattedPrice() : @default;
        }
    }
}
