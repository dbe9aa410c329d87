using System;

namespace Common.Domain.Application.Ready
{
	/// <summary>
	/// Ready while all the providers it watches are ready; Dispose stops watching them.
	/// </summary>
	public interface IReadyStatusMonitor : IReadyStatusProviderExtended, IDisposable
	{
	}
}
