/*
 * Returns a provider's return series for a StrategyRoiPeriod as a read-only list. The element type
 * is written as Copy.Roi.Roi because inside this Roi namespace a bare Roi would resolve to the
 * namespace.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders.Roi
{
	public interface IStrategyProviderRoiService : IReadyStatusProvider
	{
		Task<IReadOnlyList<Copy.Roi.Roi>> GetRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
	}
}
