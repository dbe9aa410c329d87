/*
 * Adds separate Ready and NotReady events alongside the general change notifications.
 */
namespace Common.Domain.Application.Ready
{
	public interface IReadyStatusProviderExtended : IReadyStatusProvider, IReadyStatusProviderBase
	{
		event System.Action Ready;

		event System.Action NotReady;
	}
}
