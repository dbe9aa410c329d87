/*
 * Builds one monitor over any number of readiness providers passed as params.
 */
namespace Common.Domain.Application.Ready
{
	public interface IReadyStatusMonitorFactory
	{
		IReadyStatusMonitor Create(params IReadyStatusProvider[] providers);
	}
}
