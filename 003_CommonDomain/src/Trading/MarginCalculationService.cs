/*
 * Computes account figures from balance, bonus and positions. Cash equity adds each position's net
 * profit to the balance, plus used margin for investment positions; active bonus is cash equity
 * clamped to [0, totalBonus]; equity is their sum; free margin and margin level are derived from
 * equity and margin. Total margin groups used margin by symbol and side and lets the caller's
 * per-symbol strategy merge a symbol's long and short totals. It then rounds to the digit count
 * read from the eager value source on each call. An unknown position profit makes cash equity and
 * TryCalculateEquity return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using static System.Math;

namespace Common.Domain.Trading
{
    [Export(typeof(IMarginCalculationService))]
    public sealed class MarginCalculationService : IMarginCalculationService
    {
        /// <summary>
        /// Supplies the number of decimal digits used to round total margin; its Value is read on
        /// every CalculateMargin call.
        /// </summary>
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;

        public MarginCalculationService(IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        /// <summary>
        /// Returns null at the first position whose selected profit is null, so a partial sum is
        /// never returned; an empty sequence returns the balance itself. Example: balance 1000,
        /// profits -50 and 20, the second an investment using 100 margin, gives 1000 - 50 + 20 +
        /// 100 = 1070.
        /// </summary>
        public Decimal? CalculateCashEquity(Decimal balance, IEnumerable<IPositionForCalculation> positions, Boolean includeClosingCommission)
        {
            var pl = 0M;
            foreach (var position in positions)
            {
                var positionNetProfit = includeClosingCommission
                    ? position.Profits.NetProfit
                    : position.Profits.NetProfitWithoutClosingCommissions;
                if (positionNetProfit == null)
                {
                    return null;
                }
                pl += positionNetProfit.Value;

                // Investment positions add their used margin back into cash equity on top of their
                // profit.
                if (position.IsInvestment)
                {
                    pl += position.UsedMargin;
                }
            }

            return balance + pl;
        }

        /// <summary>
        /// depositAssetDisplayName is ignored, and this overload always includes closing
        /// commissions.
        /// </summary>
        public Decimal? CalculateCashEquity(Decimal balance, IEnumerable<IPositionForCalculation> positions, String depositAssetDisplayName)
        {
            return CalculateCashEquity(balance, positions, true);
        }

        /// <summary>
        /// Clamps to [0, totalBonus]: cashEquity 300 with bonus 500 gives 300, cashEquity -20 gives
        /// 0, cashEquity 800 gives 500.
        /// </summary>
        public Decimal CalculateActiveBonus(Decimal cashEquity, Decimal totalBonus)
        {
            return Math.Max(0, Math.Min(cashEquity, totalBonus));
        }

        public Decimal CalculateFreeMargin(Decimal equity, Decimal margin)
        {
            return equity - margin;
        }

        public Decimal CalculateEquity(Decimal cashEquity, Decimal activeBonus)
        {
            return cashEquity + activeBonus;
        }

        public Decimal CalculateMargin(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy strategy)
        {
            return CalculateMarginInternal(margins, strategy);
        }

        /// <summary>
        /// Margin level as a percentage, e.g. equity 1500 over margin 1000 gives 150; zero margin
        /// returns null instead of dividing by zero.
        /// </summary>
        public Decimal? CalculateMarginLevel(Decimal equityWithoutClosingCommissions, Decimal margin)
        {
            if (margin == 0)
            {
                return null;
            }
            return equityWithoutClosingCommissions / margin * 100;
        }

        /// <summary>
        /// Chains cash equity, active bonus and equity, passing null through when any position
        /// profit is unknown; depositAssetDisplayName is not used.
        /// </summary>
        public Decimal? TryCalculateEquity(IEnumerable<IPosition> positions, Decimal balance, Decimal totalBonus, String depositAssetDisplayName, Boolean includeClosingCommission)
        {
            var cashEquity = CalculateCashEquity(balance, positions, includeClosingCommission);
            if (!cashEquity.HasValue)
            {
                return null;
            }
            var activeBonus = CalculateActiveBonus(cashEquity.Value, totalBonus);
            return CalculateEquity(cashEquity.Value, activeBonus);
        }

        /// <summary>
        /// Sums used margin per symbol into a long and a short dictionary, where any side other
        /// than Sell counts as long. A symbol with both sides adds the strategy's result for its
        /// two totals, and a one-sided symbol adds its total unchanged. Example: symbol A long 100
        /// + 50 and short 80 adds Calculate(150, 80), while symbol B short 40 alone adds 40.
        /// </summary>
        private Decimal CalculateMarginInternal(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy marginPerSymbolCalculationStrategy)
        {
            var pl = 0m;
            var longs = new Dictionary<String, Decimal>();
            var shorts = new Dictionary<String, Decimal>();

            foreach (var position in margins)
            {
                var source = position.TradeSide == TradeSide.Sell
                    ? shorts
                    : longs;
                var sName = position.SymbolName;
                if (source.ContainsKey(sName))
                {
                    source[sName] += position.UsedMargin;
                    continue;
                }
                source[sName] = position.UsedMargin;
            }

            foreach (var pair in longs)
            {
                var key = pair.Key;
                if (shorts.TryGetValue(key, out var shortMargin))
                {
                    pl += marginPerSymbolCalculationStrategy.Calculate(pair.Value, shortMargin);
                    // Removing the matched symbol keeps the final shorts sum limited to symbols
                    // that had no long side, so no short total is counted twice.
                    shorts.Remove(key);
                }
                else
                {
                    pl += pair.Value;
                }
            }

            pl += shorts.Values.Sum();
            // Math.Round on a decimal with a digit count rounds midpoints to even by default.
            return Round(pl, _depositAssetDigitsEagerValueSource.Value);
        }
    }
}
