/*
 * Exposes asset classes in a dictionary keyed by a long, with a ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Common.Domain.Symbols {
	public interface IAssetClassRepository : IReadyStatusProvider, IReadyStatusProviderBase {
		IRepositoryItemsDictionary<long, IAssetClass> AssetClasses { get; }
	}
}
