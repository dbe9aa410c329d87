/*
 * Computes a volume-weighted average price by walking the depth levels in the order given until
 * the requested volume is filled, then rounding to the symbol's digits with Math.Round's default
 * midpoint-to-even rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
  [Export(typeof (IVwapCalculationService))]
  public class VwapCalculationService : IVwapCalculationService
  {
    public Quote? CalculateVwap(
      decimal volume,
      DigitsInfo digitsInfo,
      IEnumerable<IMarketDepthItemModel> marketDepthItemModels)
    {
      if (volume == 0 || marketDepthItemModels.IsEmpty())
        return null;

      decimal priceMultipliedByVolumeSum = 0;
      var remainingVolume = volume;
      foreach (var marketDepthItemModel in marketDepthItemModels)
      {
        // Only the still-needed part of a level is weighted, but the level's full volume is
        // subtracted, so remaining can drop below zero and end the loop; volume 3 over levels
        // 1.10x2 and 1.20x2 sums 2.2 + 1.2 = 3.4, giving 3.4 / 3.
        var rowVolume = Math.Min(remainingVolume, marketDepthItemModel.Volume);
        priceMultipliedByVolumeSum += marketDepthItemModel.Price.Value * rowVolume;
        remainingVolume -= marketDepthItemModel.Volume;
        if (remainingVolume <= 0)
          break;
      }

      // When the book is too thin, the unfilled rest is priced at the last level: volume 5 over
      // the same levels adds 1.20x1, giving 5.8 / 5 = 1.16.
      if (remainingVolume > 0)
      {
        priceMultipliedByVolumeSum += marketDepthItemModels.Last().Price.Value * remainingVolume;
      }

      var vwapValue = Math.Round(priceMultipliedByVolumeSum / volume, digitsInfo.Digits);
      return new Quote(digitsInfo, vwapValue);
    }
  }
}
