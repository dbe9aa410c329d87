/*
 * A readiness-aware source of the deposit asset, with Ready and NotReady events inherited.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets.DepositAsset
{
	public interface IDepositAssetProvider : IReadyStatusProviderExtended
	{
		IAsset DepositAsset { get; }
	}
}
