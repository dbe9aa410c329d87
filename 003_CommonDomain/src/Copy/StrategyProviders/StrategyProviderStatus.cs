/*
 * Lifecycle states of a strategy provider: started, stopped, deleted or disabled.
 */
namespace Common.Domain.Copy.StrategyProviders
{
	public enum StrategyProviderStatus
	{
		Started,
		Stopped,
		Deleted,
		Disabled
	}
}
