/*
 * A readiness flag with a parameterless event for its changes.
 */
namespace Common.Domain.Application.Ready
{
	public interface IReadyStatusProviderBase
	{
		bool IsReady { get; }

		event System.Action IsReadyChanged;
	}
}
