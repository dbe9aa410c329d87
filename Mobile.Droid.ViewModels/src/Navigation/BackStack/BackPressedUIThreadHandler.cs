using Mobile.Droid.ViewModels.Main;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    /// <summary>
    /// The back key closes the open main menu, else the top page; on the last page it closes the
    /// app (the toolbar's back arrow, shown only over other pages, never does).
    /// </summary>
    public sealed class BackPressedUIThreadHandler : IBackPressedUIThreadHandler
    {
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IUIThreadBackStack _backStack;
        private readonly INavigationService _navigationService;
        private readonly IFinishActivityService _finishActivityService;

        public BackPressedUIThreadHandler(IMainMenuVisibilityService mainMenuVisibilityService, IUIThreadBackStack backStack,
            INavigationService navigationService, IFinishActivityService finishActivityService)
        {
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _backStack = backStack;
            _navigationService = navigationService;
            _finishActivityService = finishActivityService;
        }

        public void OnBackPressed(bool menuBackPressed)
        {
            if (_mainMenuVisibilityService.IsOpened)
                _mainMenuVisibilityService.IsOpened = false;
            else if (_backStack.BackStack.Count > 1)
                _navigationService.GoBack();
            else if (!menuBackPressed)
                _finishActivityService.FinishLastActivity();
        }
    }
}
