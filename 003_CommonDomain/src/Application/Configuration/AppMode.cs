namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// The form factor the application runs in.
	/// </summary>
	public enum AppMode
	{
		Mobile
	}
}
