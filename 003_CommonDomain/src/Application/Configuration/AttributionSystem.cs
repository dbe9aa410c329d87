namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// The install attribution service a build reports to.
	/// </summary>
	public enum AttributionSystem
	{
		AppsFlyer,
		Branch,
	}
}
