/*
 * Returns a sequence of readiness providers for monitoring.
 */
using System.Collections.Generic;

namespace Common.Domain.Application.Ready
{
	public interface IReadyMonitorProvider
	{
		IEnumerable<IReadyStatusProvider> GetReadyMonitors();
	}
}
