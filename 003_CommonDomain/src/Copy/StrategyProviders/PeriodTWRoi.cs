/*
 * Immutable pair of a ROI period and the time-weighted ROI value recorded for it.
 */
using Common.Domain.Copy.Roi;

namespace Common.Domain.Copy.StrategyProviders
{
    public class PeriodTWRoi
    {
        public PeriodTWRoi(StrategyRoiPeriod timeFrameRoi, decimal roi)
		{
			TimeFrameRoi = timeFrameRoi;
			Roi = roi;
		}

		public StrategyRoiPeriod TimeFrameRoi { get; }

		public decimal Roi { get; }
	}
}
