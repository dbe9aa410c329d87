/*
 * Converts a distance, given either in points or as a percentage of a quote, into a Distance that
 * holds both points and pips.
 */
using System;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Distances
{
	[Export(InstanceKind.NotSingleton, new[] { typeof(IDistanceFactory) })]
	public class DistanceFactory : IDistanceFactory
	{
		private readonly IPointsToPipsConverter _pointsToPipsConverter;

		public DistanceFactory(IPointsToPipsConverter pointsToPipsConverter)
		{
			_pointsToPipsConverter = pointsToPipsConverter;
		}

		public Distance CreateDistance(SymbolDistanceType distanceType, decimal distance, Quote? price)
		{
			// A missing quote yields the zero Distance even for a points distance, because this
			// check runs before the type is examined.
			if (!price.HasValue)
			{
				return Distance.CreateVoid();
			}

			decimal deltaPipsValue;

			switch (distanceType)
			{
				case SymbolDistanceType.DistanceInPoints:
					deltaPipsValue = distance;
					break;
				case SymbolDistanceType.DistanceInPercentage:
					// Takes a percent of the price, scales it to points and rounds up. For
					// example, price 1.2345 with 4 digits and distance 1 gives 1.2345 × 0.01 × 1 ×
					// 10000 = 123.45, so 124 points.
					deltaPipsValue = Math.Ceiling((price.Value.Value * 0.01m) * distance * (decimal)Math.Pow(10, price.Value.DigitsInfo.Digits));
					break;
				default:
					throw new ArgumentOutOfRangeException("distanceType", string.Format("Unsupported value: {0}", distanceType));

			}
			
			var deltaPipsPrice = _pointsToPipsConverter.PointsToPips(price.Value.DigitsInfo, deltaPipsValue);
			return new Distance(deltaPipsValue, deltaPipsPrice);
		}
	}
}
