/*
 * Produces the ROI list for one strategy provider and period on the main thread. It first waits
 * for the time-weighted ROI request service to report ready. It then loads the raw entries from
 * that service and passes them to the ROI calculator. The request service is also handed to the
 * ReadyStatusWrapper base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Copy.StrategyProviders.Roi
{
    [Export(typeof(IStrategyProviderRoiService))]
	public class StrategyProviderRoiService : ReadyStatusWrapper, IStrategyProviderRoiService
    {
		private readonly IStrategyProviderTimeWeightedRoiRequestService _providerTimeWeightedRoiRequestService;
		private readonly IRoiCalculator _roiCalculator;

        public StrategyProviderRoiService(IStrategyProviderTimeWeightedRoiRequestService providerTimeWeightedRoiRequestService, IRoiCalculator roiCalculator) : base(providerTimeWeightedRoiRequestService)
		{
			_providerTimeWeightedRoiRequestService = providerTimeWeightedRoiRequestService;
			_roiCalculator = roiCalculator;
		}

        public async Task<IReadOnlyList<Common.Domain.Copy.Roi.Roi>> GetRoiAsync(
            IStrategyProvider strategyProvider,
            StrategyRoiPeriod strategyRoiPeriod,
            IPublicCancellationToken cancellationToken)
		{
			// The method must be entered on the main thread; ThreadAssert checks this.
			ThreadAssert.IsMain();

            // A token that is already cancelled returns null instead of throwing, so callers must
            // handle a null list.
            if(cancellationToken.IsCanceled)
            {
                return null;
            }
            
            // Loading is attempted only after the request service is ready.
            await _providerTimeWeightedRoiRequestService.ReadyAsync(cancellationToken);

            var timeWeightedRois = await _providerTimeWeightedRoiRequestService.LoadRoiAsync(strategyProvider, strategyRoiPeriod, cancellationToken);

            // A null load result is passed back as null and never reaches the calculator.
            if(timeWeightedRois == null)
            {
                return null;
            }

			var roi = _roiCalculator.CalculateRoi(timeWeightedRois);
            return roi;
        }
	}
}
