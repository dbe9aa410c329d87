using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// Short messages over the screen.
	/// </summary>
	public class ToastService : IToastService
	{
	}
}
