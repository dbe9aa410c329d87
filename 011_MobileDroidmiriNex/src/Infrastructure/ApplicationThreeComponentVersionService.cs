using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Infrastructure
{
	/// <summary>
	/// The application's version in three components (major.minor.build).
	/// </summary>
	public class ApplicationThreeComponentVersionService : IApplicationThreeComponentVersionService
	{
	}
}
