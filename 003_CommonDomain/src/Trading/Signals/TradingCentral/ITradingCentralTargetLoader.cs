/*
 * Loads targets for several symbol aliases and one term asynchronously, stoppable through a
 * standard CancellationToken, and reports readiness through its base interface.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Signals;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Domain.Trading.Signals.TradingCentral
{
	public interface ITradingCentralTargetLoader : IReadyStatusProviderExtended
	{
		Task<TradingCentralTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken);
	}
}
