using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// Hides the soft keyboard from the focused view of the main activity.
	/// </summary>
	public class HideKeyboardUIThreadService : IHideKeyboardUIThreadService
	{
		private readonly IUIThreadMainActivityProvider _mainActivityProvider;

		public HideKeyboardUIThreadService(IUIThreadMainActivityProvider mainActivityProvider)
		{
			_mainActivityProvider = mainActivityProvider;
		}

		public void HideKeyboard() => _mainActivityProvider.MainActivity?.CurrentFocus.HideKeyboard();
	}
}
