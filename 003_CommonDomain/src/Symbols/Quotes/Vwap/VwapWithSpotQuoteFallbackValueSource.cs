/*
 * Wraps a VWAP source and falls back to the symbol's spot Ask or Bid, by the configured side,
 * whenever the VWAP is null. It invalidates when the VWAP source invalidates or the symbol
 * updates, and on spot quote changes only while the fallback is active, which a flag set during
 * each calculation tracks.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Quotes.Vwap
{
  public class VwapWithSpotQuoteFallbackValueSource : ValueSourcePerDependency<Quote?>
  {
    [NotNull]
    private readonly MarketDepthQuoteType _marketDepthQuoteType;
    [NotNull]
    private readonly ISymbol _symbolModel;
    [NotNull]
    private readonly IValueSourcePerDependency<Quote?> _vwapQuoteValueSource;

    /// <summary>
    /// Set by CalculateValue; true while the last returned value came from the spot quote, so spot
    /// ticks only matter then.
    /// </summary>
    private bool _useSpotQuote;

    public VwapWithSpotQuoteFallbackValueSource(
      [NotNull] ISymbol symbolModel,
      [NotNull] IValueSourcePerDependency<Quote?> vwapQuoteValueSource,
      MarketDepthQuoteType marketDepthQuoteType)
      : base(ThreadKind.ExecutionThread)
    {
      _symbolModel = symbolModel;
      _vwapQuoteValueSource = vwapQuoteValueSource;
      _marketDepthQuoteType = marketDepthQuoteType;

      _vwapQuoteValueSource.Invalidated += OnVwapQuoteValueSourceInvalidated;
      _symbolModel.Updated += OnSymbolModelUpdated;
      _symbolModel.QuotesChanged += OnQuotesChanged;
    }

    private void OnVwapQuoteValueSourceInvalidated()
    {
      Invalidate();
    }

    private void OnQuotesChanged(QuoteType quoteType)
    {
      // HasBitFlag treats the quote type as flags, so a change that covers both sides also
      // matches; ticks on the other side, and any tick while VWAP is in use, are ignored.
      if (_useSpotQuote && quoteType.HasBitFlag(_marketDepthQuoteType.ToQuoteType()))
      {
        Invalidate();
      }
    }

    private void OnSymbolModelUpdated()
    {
      Invalidate();
    }

    protected override Quote? CalculateValue()
    {
      var vwapQuote = _vwapQuoteValueSource.Value;

      if (vwapQuote == null)
      {
        _useSpotQuote = true;
        return _marketDepthQuoteType == MarketDepthQuoteType.Ask ? _symbolModel.Ask : _symbolModel.Bid;
      }

      _useSpotQuote = false;
      return vwapQuote;
    }

    public override void Dispose()
    {
      _vwapQuoteValueSource.Invalidated -= OnVwapQuoteValueSourceInvalidated;
      _symbolModel.Updated -= OnSymbolModelUpdated;
      _symbolModel.QuotesChanged -= OnQuotesChanged;

      _vwapQuoteValueSource.Dispose();

      base.Dispose();
    }
  }
}
