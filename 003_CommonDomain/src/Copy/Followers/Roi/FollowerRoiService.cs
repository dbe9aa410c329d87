/*
 * Provides a follower's return on investment by loading time-weighted period returns and
 * compounding them into a cumulative series. Readiness is taken from the request service through
 * the base wrapper, so this service is ready exactly when that service is. All-time ROI is passed
 * straight through from the request service.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Copy.Followers.Roi
{
	public interface IFollowerRoiService : IReadyStatusProvider, System.IDisposable
	{
		Task<Common.Domain.Copy.Roi.Roi[]?> GetRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, System.DateTime to, IPublicCancellationToken publicCancellationToken);

		Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
	}

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IFollowerRoiService))]
	public sealed class FollowerRoiService : ReadyStatusWrapper, IFollowerRoiService
	{
		private readonly IFollowerTimeWeightedRoiRequestService _followerTimeWeightedRoiRequestService;
		private readonly IRoiCalculator _roiCalculator;

		public FollowerRoiService(IFollowerTimeWeightedRoiRequestService followerTimeWeightedRoiRequestService, IRoiCalculator roiCalculator)
			: base(followerTimeWeightedRoiRequestService)
		{
			// Construction and both public methods assert the main thread; each method checks this
			// before its first await.
			ThreadAssert.IsMain();

			_followerTimeWeightedRoiRequestService = followerTimeWeightedRoiRequestService;
			_roiCalculator = roiCalculator;
		}

		public async Task<Common.Domain.Copy.Roi.Roi[]?> GetRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, System.DateTime to, IPublicCancellationToken publicCancellationToken)
		{
			ThreadAssert.IsMain();
			var timeWeightedRois = await _followerTimeWeightedRoiRequestService.LoadRoiAsync(follower, strategyRoiPeriod, to, publicCancellationToken);
			// A null load result is passed on as null, so callers can tell an unavailable result
			// from an empty series.
			if (timeWeightedRois == null)
			{
				return null;
			}

			// CalculateRoi compounds the period rates into cumulative values, and the result is
			// copied into an array.
			return _roiCalculator.CalculateRoi(timeWeightedRois).ToArray();
		}

		public async Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken)
		{
			ThreadAssert.IsMain();

			return await _followerTimeWeightedRoiRequestService.LoadAllTimeRoiAsync(follower, publicCancellationToken);
		}
	}
}
