using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Hides the soft keyboard whenever the back stack changes, so it does not stay open over the next screen.
    /// </summary>
    public interface IHideKeyboardOnNavigationMonitor
    {
    }

    public class HideKeyboardOnNavigationMonitor : IHideKeyboardOnNavigationMonitor
    {
        public HideKeyboardOnNavigationMonitor(IUIThreadBackStack backStack, IHideKeyboardUIThreadService hideKeyboardService)
        {
            backStack.Changed += hideKeyboardService.HideKeyboard;
        }
    }
}
