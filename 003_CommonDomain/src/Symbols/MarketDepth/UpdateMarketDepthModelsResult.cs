/*
 * Immutable holder for the prices touched by a market depth update, kept as the sequence it was
 * given.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols.MarketDepth
{
  public class UpdateMarketDepthModelsResult
  {
    public UpdateMarketDepthModelsResult(IEnumerable<decimal> changedPrices)
    {
      ChangedPrices = changedPrices;
    }

    public IEnumerable<decimal> ChangedPrices { get; }
  }
}
