using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// This platform keeps no screens opened from the full-screen chart.
	/// </summary>
	public class DummyOpenedFromFullScreenChartScreensService : IOpenedFromFullScreenChartScreensService
	{
	}
}
