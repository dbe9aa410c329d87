/*
 * Disposable, readiness-reporting service that loads a provider's ITimeWeightedRoi points for one
 * StrategyRoiPeriod as an array. The load can be cancelled through a public cancellation token.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders.Roi
{
	public interface IStrategyProviderTimeWeightedRoiRequestService : IReadyStatusProvider, IDisposable
	{
		Task<ITimeWeightedRoi[]> LoadRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
	}
}
