/*
 * Value source that reports only the sign of the bid's deviation from the daily open. It registers
 * itself as a quotes-changed listener in the constructor and removes itself in Dispose, and every
 * quote change triggers Invalidate.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  public class DailyPriceDeviationSignValueSource : ValueSourcePerDependency<DeviationSign>, IQuotesChangedListener
  {
    [NotNull]
    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;
    [NotNull]
    private readonly ISymbol _symbolModel;

    public DailyPriceDeviationSignValueSource(
      [NotNull] ISymbol symbolModel,
      [NotNull] IPriceDeviationCalculationService priceDeviationCalculationService)
      : base(ThreadKind.ExecutionThread)
    {
      _symbolModel = symbolModel;
      _priceDeviationCalculationService = priceDeviationCalculationService;

      _symbolModel.QuotesChangedEvent.AddListener(this, true);
    }

    /// <summary>
    /// Implemented explicitly, so this handler is reachable only through the listener interface;
    /// any quote change invalidates, whichever side moved.
    /// </summary>
    void IQuotesChangedListener.OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
    {
      Invalidate();
    }

    /// <summary>
    /// Whether the bid is below, at or above the daily open; Zero until both are known.
    /// </summary>
    protected override DeviationSign CalculateValue()
    {
      var bid = _symbolModel.Bid;
      var dailyOpen = _symbolModel.Open;
      if (bid == null || dailyOpen == null)
        return DeviationSign.Zero;

      var deviation = _priceDeviationCalculationService.CalculateAbsoluteDeviation(bid.Value.Value, dailyOpen.Value);
      // Only the sign of the service's result matters; a result of exactly zero maps to Zero, the
      // same as the missing-price case.
      return deviation < 0 ? DeviationSign.Negative : deviation > 0 ? DeviationSign.Positive : DeviationSign.Zero;
    }

    public override void Dispose()
    {
      _symbolModel.QuotesChangedEvent.RemoveListener(this);
    }
  }
}
