/*
 * Loads targets for many symbol aliases in one asynchronous call, cancellable through the given
 * token, and reports readiness.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Trading.Signals.Bbsp
{
	public interface IBbspTargetLoader : IReadyStatusProviderExtended
	{
		Task<BbspTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, IPublicCancellationToken cancellationToken);
	}
}
