/*
 * Factory registered for export as IPriceDeviationValueSourceFactory that hands its single
 * deviation calculation service to each daily-change or daily-sign value source it creates for a
 * symbol. Each call returns a fresh source that subscribes to the symbol's quote changes, so the
 * caller owns it and must dispose it to unsubscribe.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.ValueSources
{
  [Export(typeof (IPriceDeviationValueSourceFactory))]
  public class PriceDeviationValueSourceFactory : IPriceDeviationValueSourceFactory
  {
    [NotNull]
    private readonly IPriceDeviationCalculationService _priceDeviationCalculationService;

    public PriceDeviationValueSourceFactory([NotNull] IPriceDeviationCalculationService priceDeviationCalculationService)
    {
      _priceDeviationCalculationService = priceDeviationCalculationService;
    }

    public IValueSourcePerDependency<PriceDeviation?> CreateDailyChange([NotNull] ISymbol symbol)
    {
      return new DailyChangeValueSource(symbol, _priceDeviationCalculationService);
    }

    public IValueSourcePerDependency<DeviationSign> CreateDailyPriceDeviationSign([NotNull] ISymbol symbol)
    {
      return new DailyPriceDeviationSignValueSource(symbol, _priceDeviationCalculationService);
    }
  }
}
