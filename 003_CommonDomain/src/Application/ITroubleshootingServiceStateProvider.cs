namespace Common.Domain.Application
{
	/// <summary>
	/// Takes a snapshot of one service's state for a troubleshooting report.
	/// </summary>
	public interface ITroubleshootingServiceStateProvider
	{
		IServiceState GetState();
	}
}
