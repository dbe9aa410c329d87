/*
 * Converts between pips and price relative to an entry price, using the trade side and the
 * symbol's DigitsInfo.
 */
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Protection
{
    public interface IPriceCalculationService
    {
        decimal CalculatePrice(decimal pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);

        decimal CalculatePips(decimal price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);

        /// <summary>
        /// A plain decimal argument makes the compiler choose the non-nullable overload above; a
        /// decimal? argument binds here, so an absent value can be passed through.
        /// </summary>
        decimal? CalculatePrice(decimal? pips, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);

        decimal? CalculatePips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);
    }
}
