/*
 * Builds a daily change and a daily deviation sign from one factory, over a symbol proxy whose
 * quotes are filled in later. The deviation service proxy answers by plain subtraction and
 * division. Both values start empty and are recomputed only when their quotes-changed listener is
 * called, so the test calls each listener itself after setting the bid and the open.
 */
using Common.Domain.Application.Events;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Trade.Calculations;
using Core.Framework.Extension.Threading;
using Xunit;

namespace App.Tests.Domain.Trading
{
    public class QuotesTests
    {
        [Fact]
        public void Daily_change_and_its_sign_measure_the_bid_against_the_daily_open_once_both_are_known()
        {
            var digits = new DigitsInfo(5, 4);
            var symbol = Fake.Of<ISymbol>(("DigitsInfo", digits), ("QuotesChangedEvent", new Event<IQuotesChangedListener>(ThreadKind.Default)));
            var calculation = Fake.Of<IPriceDeviationCalculationService>();
            Fake.Get(calculation).Answers["CalculateAbsoluteDeviation"] = a => (decimal)a[0] - (decimal)a[1];
            Fake.Get(calculation).Answers["CalculatePriceDeviationInPips"] = a => ((decimal)a[0] - (decimal)a[1]) / (decimal)a[2];
            Fake.Get(calculation).Answers["CalculatePriceDeviationInPercentage"] = a => ((decimal)a[0] - (decimal)a[1]) / (decimal)a[1] * 100;
            var factory = new PriceDeviationValueSourceFactory(calculation);
            var change = factory.CreateDailyChange(symbol);
            var sign = factory.CreateDailyPriceDeviationSign(symbol);

            // No bid or open is answered yet, and nullable reads default to null, so the change
            // has no value and the sign falls back to Zero.
            Assert.Null(change.Value);
            Assert.Equal(DeviationSign.Zero, sign.Value);

            Fake.Get(symbol).Answers["Bid"] = _ => (Quote?)new Quote(digits, 1.0980m);
            Fake.Get(symbol).Answers["Open"] = _ => (decimal?)1.1m;
            ((IQuotesChangedListener)change).OnQuotesChanged(symbol, null);
            ((IQuotesChangedListener)sign).OnQuotesChanged(symbol, null);

            // Bid 1.0980 minus open 1.1 is -0.002; the asserted -20 pips means the factory divides
            // by a pip size of 0.0001.
            Assert.Equal(-20m, change.Value.Value.PriceDeviationInPips);
            Assert.Equal(DeviationSign.Negative, sign.Value);
        }
    }
}
