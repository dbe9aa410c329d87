/*
 * Creates a position repository for one strategy provider, chosen by its id.
 */
namespace Common.Domain.Trading.Copy
{
	public interface ICopyStrategyProviderPositionRepositoryFactory
	{
		ICopyStrategyProviderPositionRepository Create(long strategyProviderId);
	}
}
