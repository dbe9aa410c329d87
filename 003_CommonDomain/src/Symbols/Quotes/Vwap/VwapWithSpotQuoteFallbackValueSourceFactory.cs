/*
 * Builds the chain of value sources behind a VWAP price with spot fallback for a given symbol,
 * size and book side. The two public methods differ only in where the depth model and subscription
 * manager come from: the live repository and manager, or the cached ones. Both feed one private
 * builder, which wires the depth items and a size-to-volume conversion into a VWAP source and
 * wraps it in the fallback source. The caller owns the returned outer source, and disposing it
 * disposes the whole chain.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.MarketDepth.Cached;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  [Export(typeof (IVwapWithSpotQuoteFallbackValueSourceFactory))]
  public class VwapWithSpotQuoteFallbackValueSourceFactory : IVwapWithSpotQuoteFallbackValueSourceFactory
  {
    [NotNull]
    private readonly IConvertSizeToVolumeValueSourceFactory _convertSizeToVolumeValueSourceFactory;
    [NotNull]
    private readonly IMarketDepthCachedRepository _marketDepthCachedRepository;
    [NotNull]
    private readonly IMarketDepthCachedSubscriptionManager _marketDepthCachedSubscriptionManager;
    [NotNull]
    private readonly IMarketDepthRepository _marketDepthRepository;
    [NotNull]
    private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
    [NotNull]
    private readonly IVwapCalculationService _vwapCalculationService;

    public VwapWithSpotQuoteFallbackValueSourceFactory(
      [NotNull] IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
      [NotNull] IMarketDepthRepository marketDepthRepository,
      [NotNull] IMarketDepthCachedSubscriptionManager marketDepthCachedSubscriptionManager,
      [NotNull] IMarketDepthCachedRepository marketDepthCachedRepository,
      [NotNull] IConvertSizeToVolumeValueSourceFactory convertSizeToVolumeValueSourceFactory,
      [NotNull] IVwapCalculationService vwapCalculationService)
    {
      _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
      _marketDepthCachedSubscriptionManager = marketDepthCachedSubscriptionManager;
      _marketDepthCachedRepository = marketDepthCachedRepository;
      _marketDepthRepository = marketDepthRepository;
      _convertSizeToVolumeValueSourceFactory = convertSizeToVolumeValueSourceFactory;
      _vwapCalculationService = vwapCalculationService;
    }

    public IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(
      [NotNull] ISymbol symbolModel,
      Size size,
      MarketDepthQuoteType marketDepthQuoteType)
    {
      // The depth model is fetched per side, so an Ask request weighs the ask book and also falls
      // back to the spot ask.
      var marketDepthModel = _marketDepthRepository.GetMarketDepthForSymbol(symbolModel, marketDepthQuoteType);
      return CreateValueSource(symbolModel, size, _marketDepthSubscriptionManager, marketDepthModel, marketDepthQuoteType);
    }

    public IValueSourcePerDependency<Quote?> CreateWithCachedSubscription(
      [NotNull] ISymbol symbolModel,
      Size size,
      MarketDepthQuoteType marketDepthQuoteType)
    {
      var marketDepthModel = _marketDepthCachedRepository.GetMarketDepthForSymbol(symbolModel, marketDepthQuoteType);
      return CreateValueSource(symbolModel, size, _marketDepthCachedSubscriptionManager, marketDepthModel, marketDepthQuoteType);
    }

    [NotNull]
    private IValueSourcePerDependency<Quote?> CreateValueSource(
      [NotNull] ISymbol symbolModel,
      Size size,
      [NotNull] IMarketDepthSubscriptionManagerBase marketDepthSubscriptionManager,
      [NotNull] IMarketDepthItemsSource marketDepthItemsSource,
      MarketDepthQuoteType marketDepthQuoteType)
    {
      // Depth items come from the chosen subscription manager and depth model, while a separate
      // source converts the size to a volume, so the VWAP reacts to invalidations of both depth
      // and volume.
      var marketDepthItemsValueSource = new MarketDepthItemModelsValueSource(marketDepthSubscriptionManager, marketDepthItemsSource, symbolModel);
      var vwapValueSource = _convertSizeToVolumeValueSourceFactory.Create(symbolModel, size);
      // Each layer takes the previous one as a dependency and this factory keeps no references, so
      // disposal runs from the outer fallback source through the VWAP source to the depth-items
      // and volume sources.
      var vwapQuoteValueSource = new VwapQuoteValueSource(symbolModel, marketDepthItemsValueSource, vwapValueSource, _vwapCalculationService);
      return new VwapWithSpotQuoteFallbackValueSource(symbolModel, vwapQuoteValueSource, marketDepthQuoteType);
    }
  }
}
