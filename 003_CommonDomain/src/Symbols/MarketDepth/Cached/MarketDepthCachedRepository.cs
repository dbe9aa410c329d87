/*
 * Hands out one cached market depth model per symbol id and side. Each model is built on first
 * request from the underlying repository's model through the factory. The cache is dropped each
 * time the underlying repository becomes ready, so later requests wrap fresh models.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached;

[Export(typeof(IMarketDepthCachedRepository))]
public class MarketDepthCachedRepository : IMarketDepthCachedRepository
{
	private readonly Dictionary<CachedMarketDepthKey, IMarketDepthCachedModel> _cachedModels = new();
	private readonly IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel> _cachedModelsFactory;

	private readonly IMarketDepthRepository _marketDepthRepository;

	public MarketDepthCachedRepository(
		IMarketDepthRepository marketDepthRepository,
		IFactory<IMarketDepthModel, MarketDepthQuoteType, IMarketDepthCachedModel> cachedModelsFactory)
	{
		_marketDepthRepository = marketDepthRepository;
		_cachedModelsFactory = cachedModelsFactory;

		marketDepthRepository.IsReadyChanged += OnMarketDepthRepositoryIsReadyChanged;
	}

	public IMarketDepthCachedModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
	{
		// Keyed by id rather than the symbol instance, so two ISymbol objects with the same Id
		// share an entry, while Ask and Bid are cached separately.
		return _cachedModels.GetOrCreateItem(
			new CachedMarketDepthKey(symbol.Id, marketDepthQuoteType),
			() =>
			{
				var marketDepth = _marketDepthRepository.GetMarketDepthForSymbol(symbol, marketDepthQuoteType);
				return _cachedModelsFactory.Create(marketDepth, marketDepthQuoteType);
			});
	}

	private void OnMarketDepthRepositoryIsReadyChanged()
	{
		// Only the switch to ready clears the cache; becoming not ready keeps the entries.
		if (_marketDepthRepository.IsReady)
		{
			_cachedModels.Clear();
		}
	}

	/// <summary>
	/// Value key for the dictionary: Equals and GetHashCode both use exactly the two fields, and
	/// IEquatable lets lookups compare without boxing.
	/// </summary>
	private readonly struct CachedMarketDepthKey : IEquatable<CachedMarketDepthKey>
	{
		public long SymbolId { get; }
		public MarketDepthQuoteType MarketDepthQuoteType { get; }

		public CachedMarketDepthKey(long symbolId, MarketDepthQuoteType marketDepthQuoteType)
		{
			SymbolId = symbolId;
			MarketDepthQuoteType = marketDepthQuoteType;
		}

		public bool Equals(CachedMarketDepthKey other)
		{
			return SymbolId == other.SymbolId && MarketDepthQuoteType == other.MarketDepthQuoteType;
		}

		public override bool Equals(object obj)
		{
			return obj is CachedMarketDepthKey other && Equals(other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(SymbolId, MarketDepthQuoteType);
		}
	}
}
