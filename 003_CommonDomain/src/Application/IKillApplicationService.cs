namespace Common.Domain.Application
{
	/// <summary>
	/// Ends the application process.
	/// </summary>
	public interface IKillApplicationService
	{
		void KillApplication();
	}
}
