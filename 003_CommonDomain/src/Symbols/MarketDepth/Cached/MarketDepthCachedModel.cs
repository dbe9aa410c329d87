/*
 * Wraps one side of a symbol's market depth so its levels follow the live spot quote between depth
 * updates. Each underlying update rebuilds the levels as offsets from the first level's price.
 * Each matching quote change re-anchors every level to the current Ask or Bid. Both paths raise
 * MarketDepthUpdated, and Dispose detaches from the symbol and the wrapped model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

#nullable disable
namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IMarketDepthCachedModel), InstanceKind.PerRequest)]
public sealed class MarketDepthCachedModel : IMarketDepthCachedModel
{
	private readonly IMarketDepthModel _originalMarketDepthModel;
	private readonly List<IMarketDepthCachedItemModel> _marketDepthItems = new();
	private readonly QuoteType _spotQuoteType;

	public MarketDepthCachedModel(IMarketDepthModel originalMarketDepthModel, MarketDepthQuoteType marketDepthQuoteType)
	{
		_originalMarketDepthModel = originalMarketDepthModel;
		// Any side other than Ask is anchored to Bid.
		_spotQuoteType = marketDepthQuoteType == MarketDepthQuoteType.Ask
			? QuoteType.Ask
			: QuoteType.Bid;

		SymbolModel.QuotesChanged += OnQuotesChanged;
		_originalMarketDepthModel.MarketDepthUpdated += OnMarketDepthUpdated;

		InitializeMarketDepthItems();
	}

	private Quote? SpotQuote => _spotQuoteType == QuoteType.Ask ? SymbolModel.Ask : SymbolModel.Bid;

	public event Action MarketDepthUpdated;

	public event Action MarketDepthCleared;

	public IEnumerable<IMarketDepthItemModel> MarketDepthItems => _marketDepthItems;

	public ISymbol SymbolModel => _originalMarketDepthModel.SymbolModel;

	private void OnMarketDepthUpdated()
	{
		// Cleared first so an empty source leaves no stale levels behind.
		_marketDepthItems.Clear();
		InitializeMarketDepthItems();
		MarketDepthUpdated.Raise();
	}

	private void InitializeMarketDepthItems()
	{
		if (_originalMarketDepthModel.MarketDepthItems.IsEmpty())
		{
			return;
		}

		// The first level is the anchor: prices 1.10, 1.11, 1.12 give deltas 0, 0.01, 0.02, and a
		// later ask of 1.15 shows 1.15, 1.16, 1.17.
		var spotPrice = _originalMarketDepthModel.MarketDepthItems.First().Price;
		var cachedMarketDepthItems = _originalMarketDepthModel.MarketDepthItems.Select(model =>
			new MarketDepthCachedItemModel(model.Volume, spotPrice, model.Price - spotPrice));
		_marketDepthItems.AddRange(cachedMarketDepthItems);
	}

	private void OnQuotesChanged(QuoteType quoteType)
	{
		// QuoteType is tested as bit flags, so a combined value that includes this side also
		// matches.
		if ((quoteType & _spotQuoteType) != 0)
		{
			UpdateSpotQuote();
		}
	}

	private void UpdateSpotQuote()
	{
		var spotQuote = SpotQuote;

		// Without a quote the levels keep their previous anchor and no event is raised.
		if (!spotQuote.HasValue)
		{
			return;
		}

		foreach (var item in _marketDepthItems)
		{
			item.SetCurrentSpotPrice(spotQuote.Value);
		}

		MarketDepthUpdated.Raise();
	}

	public void Dispose()
	{
		SymbolModel.QuotesChanged -= OnQuotesChanged;
		_originalMarketDepthModel.MarketDepthUpdated -= OnMarketDepthUpdated;
	}
}
