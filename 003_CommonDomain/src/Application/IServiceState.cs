namespace Common.Domain.Application
{
	/// <summary>
	/// One named section of a troubleshooting report.
	/// </summary>
	public interface IServiceState
	{
		string Name { get; }
	}
}
