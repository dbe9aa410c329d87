/*
 * Loads a strategy provider's equity history for one StrategyRoiPeriod as an array of Equity
 * records. It also reports readiness and is disposable, so whoever owns it must dispose it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Equity;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;

namespace Common.Domain.Copy.StrategyProviders.Equity
{
	public interface IStrategyProviderFinancialHistoryRequestService : IReadyStatusProvider, IDisposable
	{
		/// <summary>
		/// The type is written as Copy.Equity.Equity because inside this Equity namespace a bare
		/// Equity would resolve to the namespace.
		/// </summary>
		Task<Copy.Equity.Equity[]> LoadFinancialHistoryAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
	}
}
