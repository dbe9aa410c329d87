/*
 * Value source that produces a VWAP quote for a symbol from two upstream sources: the current
 * depth items and the volume to fill. An invalidation of either upstream source, or an update of
 * the symbol, invalidates this one, so the quote follows depth, volume and symbol settings such as
 * digits. It takes ownership of both upstream sources and disposes them along with its own
 * subscriptions.
 */
using System.Collections.Generic;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class VwapQuoteValueSource : ValueSourcePerDependency<Quote?>
  {
    [NotNull]
    private readonly IValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>> _marketDepthItemsValueSource;
    [NotNull]
    private readonly ISymbol _symbolModel;
    [NotNull]
    private readonly IValueSourcePerDependency<decimal?> _volumeValueSource;
    [NotNull]
    private readonly IVwapCalculationService _vwapCalculationService;

    public VwapQuoteValueSource(
      [NotNull] ISymbol symbolModel,
      [NotNull] IValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>> marketDepthItemsValueSource,
      [NotNull] IValueSourcePerDependency<decimal?> volumeValueSource,
      [NotNull] IVwapCalculationService vwapCalculationService)
      : base(ThreadKind.ExecutionThread)
    {
      _symbolModel = symbolModel;
      _marketDepthItemsValueSource = marketDepthItemsValueSource;
      _volumeValueSource = volumeValueSource;
      _vwapCalculationService = vwapCalculationService;

      _volumeValueSource.Invalidated += OnVolumeValueSourceInvalidated;
      _marketDepthItemsValueSource.Invalidated += OnMarketDepthItemsValueSourceInvalidated;
      _symbolModel.Updated += OnSymbolModelUpdated;
    }

    private void OnSymbolModelUpdated()
    {
      Invalidate();
    }

    private void OnMarketDepthItemsValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnVolumeValueSourceInvalidated()
    {
      Invalidate();
    }

    protected override Quote? CalculateValue()
    {
      var volume = _volumeValueSource.Value;
      var marketDepthItemModels = _marketDepthItemsValueSource.Value;

      // With no volume yet or no depth items there is no quote; the fallback source reads this
      // null as the cue to use the spot price.
      if (!volume.HasValue || marketDepthItemModels == null)
        return null;

      // Digits are read from the symbol at calculation time, which is why symbol updates
      // invalidate this source.
      return _vwapCalculationService.CalculateVwap(volume.Value, _symbolModel.DigitsInfo, marketDepthItemModels);
    }

    public override void Dispose()
    {
      _volumeValueSource.Invalidated -= OnVolumeValueSourceInvalidated;
      _marketDepthItemsValueSource.Invalidated -= OnMarketDepthItemsValueSourceInvalidated;
      _symbolModel.Updated -= OnSymbolModelUpdated;

      // The upstream sources are disposed here after being unhooked, so they must not be shared
      // with other consumers.
      _volumeValueSource.Dispose();
      _marketDepthItemsValueSource.Dispose();

      base.Dispose();
    }
  }
}
