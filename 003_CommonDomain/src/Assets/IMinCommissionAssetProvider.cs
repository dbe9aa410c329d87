/*
 * A disposable, readiness-aware holder of one asset, which the factory beside it builds per
 * symbol.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets
{
	public interface IMinCommissionAssetProvider : IReadyStatusProviderExtended, IDisposable
	{
		IAsset Asset { get; }
	}
}
