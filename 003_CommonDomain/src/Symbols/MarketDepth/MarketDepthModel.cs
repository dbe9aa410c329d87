using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.MarketDepth
{
  /// <summary>
  /// Represents a market depth model class
  /// </summary>
  public sealed class MarketDepthModel : IUpdateableMarketDepthModel
  {
    private readonly AggregatedMarketDepthItemModelSortedCollection _aggregatedMarketDepthItemModelSortedCollection;

    /// <summary>
    /// Cached maximum; null means not yet calculated. An empty book recalculates on each read
    /// because the result is null.
    /// </summary>
    private decimal? _maxVolume;

    public MarketDepthModel([NotNull] ISymbol symbolModel, [NotNull] IComparer<decimal> pricesComparer)
    {
      SymbolModel = symbolModel;
      _aggregatedMarketDepthItemModelSortedCollection = new AggregatedMarketDepthItemModelSortedCollection(pricesComparer);
    }

    /// <summary>
    /// Event trigged when market depth updated
    /// </summary>
    public event Action MarketDepthUpdated;

    /// <summary>
    /// Maximal volume of market depth items collection
    /// </summary>
    public decimal? MaxVolume
    {
      get
      {
        if (_maxVolume.HasValue)
          return _maxVolume;

        var maxVolume = CalculateMaxVolume();
        _maxVolume = maxVolume;
        return maxVolume;
      }
    }

    /// <summary>
    /// <see cref="ISymbol"/> for market depth
    /// </summary>
    public ISymbol SymbolModel { get; }

    /// <summary>
    /// Event trigged when market depth is cleared
    /// </summary>
    public event Action MarketDepthCleared;

    /// <summary>
    /// Items collection of market depth
    /// </summary>
    public IEnumerable<IMarketDepthItemModel> MarketDepthItems =>
      _aggregatedMarketDepthItemModelSortedCollection.Items;

    /// <summary>
    /// Remove all items from market depth items collection
    /// </summary>
    public void ClearMarketDepth()
    {
      _aggregatedMarketDepthItemModelSortedCollection.Clear();
      InvalidateMaxVolume();
      MarketDepthCleared.Raise();
    }

    /// <summary>
    /// Update items collection of market depth (remove and add entries with ids and entries respectively)
    /// </summary>
    /// <param name="depthEvent">Container with updating data</param>
    public void UpdateMarketDepth(DepthEvent depthEvent)
    {
      var priceHashSet = new HashSet<decimal>();
      DeleteEntries(depthEvent.DeletedEntriesIds, priceHashSet);
      DeleteEntries(depthEvent.NewEntries.Select(quote => quote.EntryId), priceHashSet);
      AddNewEntries(depthEvent.NewEntries, priceHashSet);
      // Events and cache invalidation happen only if some price actually changed; deletions of
      // unknown IDs alone raise nothing.
      if (priceHashSet.Count > 0)
      {
        InvalidateMaxVolume();
        MarketDepthUpdated.Raise();
      }
    }

    private decimal? CalculateMaxVolume()
    {
      if (!_aggregatedMarketDepthItemModelSortedCollection.HasItems)
      {
        return null;
      }

      // Takes the maximum over aggregated price levels, not over single entries. For example, two
      // entries of 3 and 4 at one price give 7.
      return _aggregatedMarketDepthItemModelSortedCollection.Items.Max(model => model.Volume);
    }

    private void InvalidateMaxVolume()
    {
      _maxVolume = null;
    }

    private void AddNewEntries(IEnumerable<DepthQuote> newEntries, [NotNull] ISet<decimal> changedPrices)
    {
      foreach (var depthQuote in newEntries)
      {
        var price = depthQuote.Price;
        // The raw price is wrapped with the symbol's digits info, while the aggregation key stays
        // the raw decimal.
        var quoteModel = new Quote(SymbolModel.DigitsInfo, price);
        var item = new MarketDepthItemModel(depthQuote.Size, quoteModel, depthQuote.EntryId);
        _aggregatedMarketDepthItemModelSortedCollection.Add(item);
        changedPrices.Add(price);
      }
    }

    private void DeleteEntries([CanBeNull] IEnumerable<ulong> ids, [NotNull] ISet<decimal> changedPrices)
    {
      // A null list of deleted IDs is allowed and means nothing to delete.
      if (ids == null)
        return;

      foreach (var id in ids)
      {
        var model = _aggregatedMarketDepthItemModelSortedCollection.Remove(id);
        if (model != null)
        {
          changedPrices.Add(model.Price.Value);
        }
      }
    }
  }
}
