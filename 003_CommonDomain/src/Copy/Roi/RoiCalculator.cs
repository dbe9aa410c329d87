/*
 * Turns a sequence of time-weighted period rates into cumulative compounded ROI points.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions.Copy;

namespace Common.Domain.Copy.Roi
{
	public interface IRoiCalculator
	{
		IReadOnlyList<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois);
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IRoiCalculator))]
	public class RoiCalculator : IRoiCalculator
	{
		public IReadOnlyList<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois)
		{
			// ToList runs the lazy iterator once, so the input is enumerated only once per call.
			return CalculateRoiInternal(timeWeightedRois).ToList();
		}

		private static IEnumerable<Roi> CalculateRoiInternal(IEnumerable<ITimeWeightedRoi> timeWeightedRois)
		{
			decimal previousRoi = default;

			foreach (var timeWeightedRoi in timeWeightedRois)
			{
				var timeWeightedRoiValue = timeWeightedRoi.ValueInRate;
				// Compounds onto the previous cumulative value. For example, rates 0.10 then -0.05
				// give (1+0)(1.10)-1 = 0.10, then (1.10)(0.95)-1 = 0.045.
				var roi = (decimal.One + previousRoi) * (decimal.One + timeWeightedRoiValue) - decimal.One;
				// A total loss of exactly -1 would make every later value -1. Carrying -0.9999
				// keeps a 0.0001 base for later periods, while the point emitted here still uses
				// -1.
				previousRoi = roi == decimal.MinusOne
					? -0.9999m
					: roi;
				yield return new Roi(timeWeightedRoi.DateTime, roi.RoiValueInRateToPercent());
			}
		}
	}
}
