/*
 * A depth level stored as volume plus an offset from a spot price, so Price tracks the spot: delta
 * 0.0003 with spot moved to 1.2010 gives 1.2013.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached;

public class MarketDepthCachedItemModel : IMarketDepthCachedItemModel
{
	private Quote _spotPrice;

	public MarketDepthCachedItemModel(decimal volume, Quote spotPrice, Quote deltaFromSpot)
	{
		_spotPrice = spotPrice;
		DeltaFromSpot = deltaFromSpot;
		Volume = volume;
	}

	public Quote DeltaFromSpot { get; }

	public void SetCurrentSpotPrice(Quote spotPrice)
	{
		_spotPrice = spotPrice;
	}

	public decimal Volume { get; }
	public Quote Price => _spotPrice + DeltaFromSpot;
}
