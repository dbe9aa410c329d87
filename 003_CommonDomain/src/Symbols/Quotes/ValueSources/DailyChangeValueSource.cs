/*
 * Value source for how far the symbol's bid has moved from the daily open, given both in pips and
 * in percent. It registers itself as a quotes-changed listener on the symbol in the constructor
 * and calls Invalidate on every quote change, whichever side moved. Dispose removes the listener
 * before disposing the base, so callers must dispose it to stop receiving quote events.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  public class DailyChangeValueSource : ValueSourcePerDependency<PriceDeviation?>, IQuotesChangedListener
  {
    [NotNull]
    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
    [NotNull]
    private readonly ISymbol _symbolModel;

    public DailyChangeValueSource(
      [NotNull] ISymbol symbolModel,
      [NotNull] IPriceDeviationCalculationService priceDeviationCalculationService)
      : base(ThreadKind.ExecutionThread)
    {
      _symbolModel = symbolModel;
      _priceDeviationCalculationService = priceDeviationCalculationService;

      _symbolModel.QuotesChangedEvent.AddListener(this, true);
    }

    public void OnQuotesChanged([NotNull] ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      Invalidate();
    }

    /// <summary>
    /// The bid against the daily open; null until both are known.
    /// </summary>
    protected override PriceDeviation? CalculateValue()
    {
      var bid = _symbolModel.Bid;
      var dailyOpen = _symbolModel.Open;
      if (bid == null || dailyOpen == null)
        return null;

      // Pips are scaled by the symbol's pip size, while the percentage uses only bid and open;
      // bid.Value.Value unwraps the nullable quote and then reads its price.
      return new PriceDeviation(
        _priceDeviationCalculationService.CalculatePriceDeviationInPips(bid.Value.Value, dailyOpen.Value, _symbolModel.DigitsInfo.PipSize),
        _priceDeviationCalculationService.CalculatePriceDeviationInPercentage(bid.Value.Value, dailyOpen.Value));
    }

    public override void Dispose()
    {
      _symbolModel.QuotesChangedEvent.RemoveListener(this);
      base.Dispose();
    }
  }
}
